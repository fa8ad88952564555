using System.Collections.Generic;

namespace GameObj.Components
{
    /// <summary>
    /// 排行榜: the rankings the server last sent, one list a kind, each with the server's time of
    /// that list (sent back with the next request, 0 before any came).
    /// </summary>
    public static class RankComponent
    {
        /// <summary>
        /// The kinds of ranking a request names, by the server's codes (those the detail requests
        /// send too: tower 0, PvP 8, hegemony 20, battle power 24).
        /// </summary>
        public enum RankListType
        {
            TOWER = 0,
            PVP = 8,
            ARENA = 16,
            HEGEMONY = 20,
            FIGHT = 24
        }

        public static List<RankInfo> Rank_Fight = new List<RankInfo>();
        public static List<RankInfo> Rank_Arena = new List<RankInfo>();
        public static List<RankInfo> Rank_Hegemony = new List<RankInfo>();
        public static List<RankInfo> Rank_Tower = new List<RankInfo>();
        public static List<RankInfo> Rank_Pvp = new List<RankInfo>();

        public static long Time_Fight = 0;
        public static long Time_Arena = 0;
        public static long Time_Hegemony = 0;
        public static long Time_Tower = 0;
        public static long Time_PVP = 0;
    }
}
