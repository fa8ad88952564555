/*
 * Builds the reward summary for the tower activity. ShowRewardData totals gold, silver and stone
 * over floors 1 through the given floor and merges item rewards by class id. It then writes the
 * totals into labels and fills one DFActivityGainCell per merged item. The cells are children of
 * ItemContainer laid out beforehand: all are hidden first, and only the first items.Count are
 * shown again. OnOk raises the match event and hides the animation window.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;
using GameObj;
using GameObj.Assistant;
using UserInterface.Events;

namespace UserInterface.Windows
{
	public class DFActivityGainCell : MonoBehaviour
	{
		public UIGridItem 	_item 		= null;		//奖励物品节点
		public UILabel 		_num 		= null;		//数量
	}
	public sealed class DFActivityAniGainWindow : UIDataSource
	{
		public UILabel 		_gold = null; 
		public UILabel 		_sliver = null; 
		public UILabel 		_stone = null; 
		public GameObject 	ItemContainer = null;

		private void OnOk(UIEventDispatcher sender)
		{
			UiEventsDispatcher.Instance.RaiseEvent (UiEventTypes.DF_ACTIVITY_MATCH);
			UIManager.Window<DFActivityAniWindow>().Hide();
		}

		public void ShowRewardData(int _layer)
		{
			long _gold_ 	= 0;
			long _silver_ 	= 0;
			long _stone_ 	= 0;

			List<RewardItem> items = new List<RewardItem> ();

			ActivityDefendData defend = (GameObj.Configs.ActivityCfgHelper.Instance.Get((int)ActivityType.DefendActivity).activity as ActivityDefendData);

			// Floors are keyed from 1 and the loop is inclusive, so _layer 3 sums floors 1, 2 and
			// 3. A _layer of 0 or less skips the loop, leaving every total at zero and every cell
			// hidden.
			for(short i = 1; i <= _layer; ++i)
			{
				var temp = defend.tower_datas_[i];
				_gold_ 	+= temp.gold_;
				_silver_ += temp.silver_;
				_stone_ += temp.stone_;

                for (int n = 0; n < temp.items_.Count; ++n)
                {
                    var _item_info = temp.items_[n];
                    bool _flag = false;
                    // Linear merge by class id: floor 1 giving item 7 ×2 and floor 2 giving item 7
                    // ×3 yield one entry of 5. Quality stays as it was on the first occurrence.
                    for (int k = 0; k < items.Count; ++k)
                    {
                        if (items[k]._class_id == _item_info.class_id_)
                        {
                            _flag = true;
                            items[k]._num += _item_info.count_;
                            break;
                        }
                    }
                    if (!_flag)
                    {
                        RewardItem reward = new RewardItem();
                        reward._class_id = _item_info.class_id_;
                        reward._num = _item_info.count_;
                        reward._quality = _item_info.quality_;
                        items.Add(reward);
                    }
                }
			}

			_gold.text 		= "X" + _gold_.ToString();
			_sliver.text 	= "X" + _silver_.ToString();
			_stone.text 	= "X" + _stone_.ToString();

			// Passing true includes inactive cells, so cells hidden by an earlier call are found
			// again.
			DFActivityGainCell[] child = ItemContainer.GetComponentsInChildren<DFActivityGainCell>(true);

			for(int i = 0; i < child.Length; ++i)
			{
				child[i].gameObject.SetActive(false);
			}

			for(int i = 0; i < items.Count; ++i)
			{
				child[i].gameObject.SetActive(true);
				// The item is created with count 1 because the merged count is shown on the cell's
				// own label instead.
				ItemDataBase item = ItemFactory.CreateItem(items[i]._class_id, 1, (sbyte)items[i]._quality);
				child[i]._item.SetWindow(UIManager.Window<DFActivityAniWindow>());
				child[i]._num.text = "X" + items[i]._num.ToString();
				child[i]._item.ShowItemInfo(item, 9);		
			}
		}

		//奖励信息类
		private class RewardItem
		{
			public int _class_id 	= 0;
			public long _num 		= 0;
			public int _quality 	= 0;
		}
	}
}
