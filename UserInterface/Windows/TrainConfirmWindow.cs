/*
 * Confirmation window for resetting one trained attribute of a servant. OnPreShow takes the
 * attribute type and the servant from the request data. Init then reads the player's gold, the
 * reset item count and the misc servant config to fill the labels, shows either the reset section
 * or the buy section, and sets flag and colorButton according to whether the gold covers the cost.
 * When no reset item is held, a price query is raised, and SetResetItemPrice is the method that
 * writes a price into the tip label. The click handlers raise TRAIN_RESET, and the buy handler
 * raises BUY_COMMODITY first, all through UiEventsDispatcher.
 */
using System;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
	/// <summary>
	/// 副将训练确认窗口脚本.
	/// </summary>
	[AddComponentMenu("SylaNo/UIWindows/TrainConfirmWindow")]
	public class TrainConfirmWindow : UIWindow
	{
		
		#region SerializeField Define

		
		/// <summary>
		/// Set false with colorButton gray when gold is below the reset cost, and true with white
		/// otherwise; public for other scripts but hidden in the inspector.
		/// </summary>
		[HideInInspector][SerializeField] public bool flag = true;

		[SerializeField]
		[HideInInspector]
		public Color colorButton = Color.white;

		[SerializeField] 
		private BuyTrainItemElement buyTrainItemElement = null;

		[SerializeField] 
		private ReturnTrainElement returnTrainElement = null;

		[SerializeField] 
		private GameObject BuyTrainItem = null;

		[SerializeField] 
		private GameObject ResetTrain = null;

		#endregion

		#region Private Field Define
		
		private FullPlayerInfo playerInfo = null;
		
		private int resetType = -1; //-1：当前类型错误

		/// <summary>
		/// The servant whose train_record_ supplies the points; its guid_ is also sent with
		/// TRAIN_RESET.
		/// </summary>
		private ServantItemData servantItemData = null;

		/// <summary>
		/// Color prefix for the gold label; it is empty when gold covers the reset cost and is
		/// rebuilt on every Init.
		/// </summary>
		private string colorStr = "";
		
		/// <summary>
		/// Both return counts are recomputed in Init and are only used to fill the return labels.
		/// </summary>
		private int returnMoneyCount = 0;
		
		private int returnItemCount = 0;
		
		#endregion
		
		#region Private Class Define

		/// <summary>
		/// Serialized label group for the player's gold, the reset item count, and the cost or
		/// price shown in tipLabel.
		/// </summary>
		[Serializable]
		[HideInInspector]
		private sealed class BuyTrainItemElement
		{
			public UILabel moneyLabel = null;   //自己元宝数量
			public UILabel ItemCountLabel = null;  //自己训练符数量
			public UILabel tipLabel = null;     //价格
		}
		

		/// <summary>
		/// Serialized label group showing how much gold and how many items a reset gives back.
		/// </summary>
		[Serializable]
		[HideInInspector]
		private sealed class ReturnTrainElement
		{
			public UILabel returnMoneyLabel = null;
			public UILabel returnItemCountLabel = null;

		}

		#endregion
		/// <summary>
		/// The request data must hold the type as a boxed int at index 0 and a ServantItemData at
		/// index 1; a type of -1 logs an error and returns before Init and base.OnPreShow.
		/// </summary>
		protected override void OnPreShow()
		{
			// This is an explicit (int) unboxing, so a boxed value of any other numeric type
			// throws InvalidCastException.
			resetType = (int)requestDataArray[0];  //训练类型
			servantItemData = (ServantItemData)requestDataArray[1];  //选择的副将
			if (resetType == -1)
			{
				DebugHelper.LogError("重置类型错误");
				return;
			}
			// Init fills every label before the base show step is called.
			Init();
			base.OnPreShow();
		}


		/// <summary>
		/// Writes the same tipLabel that Init sets at its end, so whichever of the two runs last
		/// decides the price shown.
		/// </summary>
		public void SetResetItemPrice(int price)
		{
			buyTrainItemElement.tipLabel.text = price.ToString();
		}

		#region 赋值操作

		/// <summary>
		/// Holding at least one reset item shows ResetTrain and hides BuyTrainItem; holding none
		/// does the reverse and also raises the price query.
		/// </summary>
		private void Init()
		{
			playerInfo = DataProvider.LocalFullPlayerData;
			
			GameObj.LocalPlayer local_player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
			int item_num = local_player.GetItemCount(ServantCfgHelper.Instance.servant_misc_cfg_.reset_train_item_classid_);

			bool toggle = false;
			if (item_num > 0)
			{
				toggle = true;
			}
			else
			{
				// The query carries a (sbyte)1 first argument and the class id of the reset item.
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.QUERY_SHOP_ITEM_PRICE, (sbyte) 1,
					ServantCfgHelper.Instance.servant_misc_cfg_.reset_train_item_classid_);
			}
			ResetTrain.SetActive(toggle);
			BuyTrainItem.SetActive(!toggle);
			//重置训练符所需数量
			short needTrainItemNum = ServantCfgHelper.Instance.servant_misc_cfg_.train_item_count_;
			//重置银两的花费
			int resetMoney = ServantCfgHelper.Instance.servant_misc_cfg_.strengthen_train_cost_;

			//判断元宝是够能重置
			colorStr = "";
			// Only gold_money_ is compared with strengthen_train_cost_, and an equal amount counts
			// as enough.
			if (playerInfo.gold_money_ < resetMoney)
			{
				colorStr = ColorCfgHelper.Instance.Get("条件不足");
			}


			int ordinary_point = 0;
			int strengthen_point = 0;
			// Only ATK, DEF and HP read a train record; any other type, or a servant with no
			// record for the type, leaves both point counts at 0, so nothing is returned.
			switch ((AttrTypes) resetType)
			{
				case AttrTypes.ATTR_ATK:
				{
					// train_record_ is keyed by the attribute value cast to sbyte.
					if (servantItemData.train_record_.ContainsKey((sbyte)AttrTypes.ATTR_ATK))
					{
						TrainRecord train_record = servantItemData.train_record_[(sbyte)AttrTypes.ATTR_ATK];
						ordinary_point = train_record.ordinary_point_;  //攻击普通训练点
						strengthen_point = train_record.strengthen_point_;   //攻击强化训练点
					
					}
					break;
				}
				case AttrTypes.ATTR_DEF:
				{
					if (servantItemData.train_record_.ContainsKey((sbyte)AttrTypes.ATTR_DEF))
					{
						TrainRecord train_record = servantItemData.train_record_[(sbyte)AttrTypes.ATTR_DEF];
						ordinary_point = train_record.ordinary_point_; //防御普通训练点
						strengthen_point = train_record.strengthen_point_; //防御强化训练点
					}
						
					break;
				}
				case AttrTypes.ATTR_HP:
				{
					if (servantItemData.train_record_.ContainsKey((sbyte)AttrTypes.ATTR_HP))
					{
							
						TrainRecord train_record = servantItemData.train_record_[(sbyte)AttrTypes.ATTR_HP];
						ordinary_point = train_record.ordinary_point_;  //生命普通训练点
						strengthen_point = train_record.strengthen_point_;  //生命强化训练点
					}

					break;
				}
				default:
				{
					break;
				}
			}
				
			//返回的银两， 强化训练点 x 需要银两
			returnMoneyCount = resetMoney * strengthen_point;
			//返回的道具， 所有的训练点 x 需要的道具数
			returnItemCount = needTrainItemNum * (ordinary_point + strengthen_point);
									


			//显示重置需要返回的数量
			returnTrainElement.returnMoneyLabel.text = "元宝x" + returnMoneyCount.ToString();
			// Example for the two products above: a cost of 50, 2 items per point, 4 ordinary and
			// 3 strengthen points return 50 × 3 = 150 gold and 2 × (4 + 3) = 14 items.
			returnTrainElement.returnItemCountLabel.text = "训练符x" + returnItemCount.ToString();
			
			//显示自己有的训练符
			buyTrainItemElement.moneyLabel.text = colorStr + playerInfo.gold_money_.ToString();
			buyTrainItemElement.ItemCountLabel.text = item_num.ToString();

			//购买提示价格
			if (playerInfo.gold_money_ < resetMoney)
			{
				// The unaffordable tip uses the same configured color prefix as colorStr.
				buyTrainItemElement.tipLabel.text = ColorCfgHelper.Instance.Get("条件不足") + resetMoney.ToString();

				flag = false;
				colorButton = Color.gray;
			}
			else
			{
				// An affordable cost is shown behind a fixed color tag.
				buyTrainItemElement.tipLabel.text = "[DAA520]" + resetMoney.ToString();
				flag = true;
				colorButton = Color.white;

			}
		}
		#endregion

		#region 控件事件相应

		/// <summary>
		/// 确认重置当前训练方式.
		/// 此处做前端处理
		/// </summary>
		/// <param name="sender">Sender.</param>
		private void OnClickReset(UIEventDispatcher sender)
		{
			// Both a selected servant and a valid type are required; the event carries the type
			// first and then the servant guid.
			if (servantItemData != null && resetType != -1)
			{
				//第一个参数是重置训练的类型，第二个是副将guid
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.TRAIN_RESET, resetType, servantItemData.guid_);
			}
			else
			{
				DebugHelper.LogError("副将选择错误/重置类型错误");
			}
		}
		
		/// <summary>
		/// 购买重置道具
		/// </summary>
		private void OnClickBuyResetItem(UIEventDispatcher sender)
		{
			//发送商城购买
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_COMMODITY, (sbyte)1, 
				ServantCfgHelper.Instance.servant_misc_cfg_.reset_train_item_classid_, (byte)1);
			//发送继续训练的消息
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.TRAIN_RESET, resetType, servantItemData.guid_);
		}

		#endregion
	}
}
