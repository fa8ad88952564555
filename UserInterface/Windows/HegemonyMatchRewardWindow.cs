using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 闯关奖励: the reward of the dragon tower's floor passed (requestData, the floor), as the
    /// tower's table gives it: gold, silver, stones and items. Its OK goes on to the next floor
    /// (DF_ACTIVITY_MATCH).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonyMatchRewardWindow")]
    public sealed class HegemonyMatchRewardWindow : UIWindow
    {
        public UILabel layer = null;
        public UILabel gold = null;
        public UILabel silver = null;
        public UILabel stone = null;
        public GameObject itemContainer = null;

        protected override void OnRefresh()
        {
            short floor = (short)requestData;
            DragonTowerData data = null;
            ActivityDefendCfgHelper.Instance.tower_datas_.TryGetValue(floor, out data);
            layer.text = "第 " + floor.ToString() + "层";
            gold.text = "X" + (data != null ? data.gold_ : 0).ToString();
            silver.text = "X" + (data != null ? data.silver_ : 0).ToString();
            stone.text = "X" + (data != null ? data.stone_ : 0).ToString();

            // One cell an item of the floor; cells beyond them stay hidden.
            DFActivityGainCell[] cells = itemContainer.GetComponentsInChildren<DFActivityGainCell>(true);
            for (int i = 0; i < cells.Length; ++i)
            {
                bool shown = data != null && i < data.items_.Count;
                cells[i].gameObject.SetActive(shown);
                if (shown)
                {
                    cells[i]._item.SetWindow(this);
                    cells[i]._item.ShowItemInfo(ItemFactory.CreateItem(data.items_[i].class_id_, 1, (sbyte)data.items_[i].quality_));
                    cells[i]._num.text = "X" + data.items_[i].count_.ToString();
                }
            }
            base.OnRefresh();
        }

        /// <summary>
        /// 继续: the next floor.
        /// </summary>
        private void OnOk(UIEventDispatcher sender)
        {
            Hide();
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_ACTIVITY_MATCH);
        }
    }
}
