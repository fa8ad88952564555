using GameObj;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 帅印: the training part of the hegemony window, how many of the player's servants are in
    /// training, with the buildings' cards where the part holds them (the window's tab).
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/HegemonyShuaiYinTemplate")]
    public class HegemonyShuaiYinTemplate : UIDataSource
    {
        public UILabel practiceNum = null;
        public HegemonyBuildingTemplate buildings = null;

        public void Init()
        {
        }

        public void Show(bool flag)
        {
            if (this.gameObject.activeSelf != flag)
            {
                this.gameObject.SetActive(flag);
            }
        }

        public void FlushData()
        {
            if (buildings != null)
            {
                buildings.Flush();
            }
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player == null || practiceNum == null)
            {
                return;
            }
            int count = 0;
            var iter = player.FullPlayerData.servant_bag_data_.items_.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value.status_ == (sbyte)GameCommon.ServantStatus.SERVANT_PLATTING)
                {
                    count++;
                }
            }
            practiceNum.text = count.ToString();
        }
    }
}
