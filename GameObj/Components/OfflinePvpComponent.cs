using System.Collections.Generic;

namespace GameObj.Components
{
    /// <summary>
    /// 离线竞技: the opponents the server offered the local player and the one it chose to fight.
    /// </summary>
    public class OfflinePvpComponent
    {
        private List<OfflinePvpRankData> matchs = null;
        private OfflinePvpRankData chosen = null;

        public void SetPvPList(List<OfflinePvpRankData> list)
        {
            matchs = list;
        }

        public List<OfflinePvpRankData> GetMatchs()
        {
            return matchs;
        }

        /// <summary>
        /// Chooses the offered opponent of that player and rank; none when it isn't offered.
        /// </summary>
        public void ChoseOne(long playerID, int rank)
        {
            chosen = null;
            if (matchs == null)
                return;
            for (int i = 0; i < matchs.Count; ++i)
            {
                if (matchs[i].player_id_ == playerID && matchs[i].rank_ == rank)
                    chosen = matchs[i];
            }
        }

        public OfflinePvpRankData GetMatch()
        {
            return chosen;
        }
    }
}
