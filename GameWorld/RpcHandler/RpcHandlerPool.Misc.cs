/*
 * Handles the daily update notice and rank replies. PlayerUpdateDailyRsp empties the per-item use
 * counts that ItemOperationRsp builds up. GetRankInfoRsp picks a rank list by its rank type and
 * resets it while the owning window is showing. The PvP window gets an UPDATE_RANK command with
 * the arena rank data, and each TotalRankWindow part gets a new item count and a BeginIndex of 0.
 */
using System;
using GameObj;
using GameObj.Configs;
using GameObj.Components;
using UserInterface;
using UserInterface.Data;
using UserInterface.Windows;
using UserInterface.Basis;
using UserInterface.Windows.Window;

//-----------------------------------------------------------------------------
namespace GameWorld.RpcHandler
{
    //-----------------------------------------------------------------------------
    internal partial class RpcHandlerPool
    {
        //-----------------------------------------------------------------------------
        /// <summary>
        /// 初始化rpc
        /// </summary>
        public static void InitMiscRpc(IEventPoolMgr pool)
        {
            pool.Add(new EventCallType(new SharedEventExecute(GetRankInfoRsp)));
            pool.Add(new EventCallType(new SharedEventExecute(PlayerUpdateDailyRsp)));
            
        }


        public static void PlayerUpdateDailyRsp(EventParams runParams, params object[] parameters)
        {
            // No entries are read; every item's count is removed at once, so the next use of any
            // item starts a new entry.
            World.Instance.RealLocalPlayer.FullPlayerData.bag_data_.items_use_count_.Clear();
        }

        public static void GetRankInfoRsp(EventParams runParams, params object[] parameters)
        {
            if (parameters.Length < 1)
            {
                return;
            }
            // The rank type must fit a byte, or Convert.ToByte throws OverflowException.
            byte rankType   = Convert.ToByte(parameters[0]);
            // Rank types are tested in turn; a type other than ARENA, HEGEMONY, FIGHT and TOWER
            // matches no branch and changes nothing.
            if (rankType == (int)RankType.ARENA)
            {
                PvpWindow pvp = UIManager.Window<PvpWindow>();
                if (pvp != null)
                {
                    if (pvp.IsShow())
                    {
                        // The command is sent only while PvpWindow is showing.
                        UIManager.Command<PvpWindow>(CommandConst.UPDATE_RANK, RankComponent.Rank_Arena);
                    }
                }
                if (UIManager.Window<TotalRankWindow>())
                {
                    if (UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        // Arena uses a fixed count of 100, where the other rank types use the
                        // length of their RankComponent list; BeginIndex 0 moves the list back to
                        // its first row.
                        UIManager.Window<TotalRankWindow>().arenaPart.listView.Count = 100;
                        UIManager.Window<TotalRankWindow>().arenaPart.listView.BeginIndex = 0;
                    }
                }
            }

            else if (rankType == (int)RankType.HEGEMONY)
            {
                if (UIManager.Window<TotalRankWindow>())
                {
                    if (UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        // The count follows the length of the hegemony rank list.
                        UIManager.Window<TotalRankWindow>().hegemonyPart.list_view.Count = RankComponent.Rank_Hegemony.Count;
                        UIManager.Window<TotalRankWindow>().hegemonyPart.list_view.BeginIndex = 0;
                    }
                }
            }
            else if (rankType == (int)RankType.FIGHT)
            {
                if (UIManager.Window<TotalRankWindow>())
                {
                    if (UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        UIManager.Window<TotalRankWindow>().battlePart.listView.Count = RankComponent.Rank_Fight.Count;
                        UIManager.Window<TotalRankWindow>().battlePart.listView.BeginIndex = 0;
                    }
                }
            }
            else if (rankType == (int)RankType.TOWER)
            {
                if (UIManager.Window<TotalRankWindow>())
                {
                    if (UIManager.Window<TotalRankWindow>().IsShow())
                    {
                        UIManager.Window<TotalRankWindow>().dfPart.listView.Count = RankComponent.Rank_Tower.Count;
                        UIManager.Window<TotalRankWindow>().dfPart.listView.BeginIndex = 0;
                    }
                }
            }
        }
    }
}
