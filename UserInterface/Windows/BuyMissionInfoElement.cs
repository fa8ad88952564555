/*
 * Quick-buy panel for two purchases: more recovery points of one of two kinds, chosen by 0 or 1,
 * or extra resets of a mission. FillData reads the second request entry: below 2 it hides the
 * mission node and fills the recovery node, otherwise it treats the entry as a mission id. The
 * recovery path works out used, allowed and remaining buys from the player's bag use counts and
 * VIP allowances, then raises a price query event. When the price comes back through SetPrice,
 * ResetSelectCount redraws the amount, cost and count labels from select_count_. Each path's buy
 * button raises a UI event with the chosen type and count, or with the mission id.
 */
using UnityEngine;
using GameCommon;
using System;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using GameObj;
using UserInterface.Events;
using GameObj.Configs;

namespace UserInterface.Windows
{
	/// <summary>
	/// Component placed under QuickBuyWindow's element parent; QuickBuyElementBase.quickBuyType
	/// decides which requests reach it.
	/// </summary>
	[AddComponentMenu("SylaNo/UIElement/BuyMissionInfoElement")]
	public class BuyMissionInfoElement : QuickBuyElementBase
	{
		/// <summary>
		/// Scene references and working state for the recovery purchase; the properties are filled
		/// by ShowBuyPowerElement and read by the +/- and buy handlers.
		/// </summary>
		[System.Serializable]
		[UnityEngine.HideInInspector]
		public sealed class BuyPowerElement
		{
			public GameObject nodeGo = null;              //根节点
			public UILabel countLabel = null;             //增减购买体力的数量
			public UILabel curCountLabel = null;		  //购买上线（购买次数/总共次数）
			public UILabel priceLabel = null;             //体力花费的价格
			public GameObject moneyNode = null;           //有钱时显示，与noneNode互斥
			public GameObject noneNode = null;            //没钱时显示

			/// <summary>
			/// The title and subtitle texts get "{0}" replaced by the recovery name, the next-VIP
			/// text gets "{0}" level and "{1}" count, and the count text gets "{0}" as the
			/// used/total pair.
			/// </summary>
			public string titleKey = "QUICK_BUY_MISSION_POWER_TITLE";
			public string subTitlekey = "QUICK_BUY_MISSION_POWER_SUBTITLE";
			public string countLabelkey = "QUICK_BUY_MISSION_POWER_RESET_COUNT";
			public string nextVipLabelKey = "QUICK_BUY_MISSION_POWER_NEXT_COUNT";

			/// <summary>
			/// Used both as the key into the bag's items_use_count_ and as the item id in the shop
			/// price query.
			/// </summary>
			public int class_id { get; set; }	       	  //体力 or 耐力: 类型
			public int max_count { get; set; }			  //最大购买体力or耐力次数
			public short cur_count { get; set; }		  //当前购买体力or耐力次数
			public int price_ { get; set; }				  //花费的钻石量
			public int select_count_ { get; set; }  	  //所选择的次数
			/// <summary>
			/// Set to max_count - cur_count; it is the upper bound that OnAdditionClick keeps
			/// select_count_ under.
			/// </summary>
			public int lost_count_ { get; set; }          //可以购买的次数
			public int add_power { get; set; }			  //增加体力or耐力的值
			public RecoveryEnum type { get; set; }      //类型：体力 or 耐力
		}

		/// <summary>
		/// Scene references and state for buying mission resets; canBuy is set by
		/// SetCurBuyMissionCountStr and gates OnBuyCountClick.
		/// </summary>
		[System.Serializable]
		[UnityEngine.HideInInspector]
		public class BuyCountElement
		{
			public GameObject nodeGo = null;              //根节点
			public GameObject priceGo = null;			  //可以购买时显示
			public UILabel priceLabel = null;             //花费的价格
			public GameObject noCountGo = null;           //不能购买时显示

			public string titleKey = "QUICK_BUY_PASS_COUNT_TITLE";
			public string subTitleKey = "QUICK_BUY_PASS_COUNT_SUBTITLE";
			public string resetCountLabelKey = "QUICK_BUY_PASS_COUNT_COUNT";
			public string nextVipLabelKey = "QUICK_BUY_PASS_COUNT_NEXT_COUNT";

			[UnityEngine.HideInInspector]
			public bool canBuy = false;					  //是否可以购买
			[UnityEngine.HideInInspector]
			public short curMissionId = 0;				  //当前任务的ID（用于发送协议）
		}

		#region Properties

		[SerializeField]
		private BuyPowerElement buyPowerElement = null;        //购买体力、耐力的标签
		[SerializeField]
		private BuyCountElement buyCountElement = null;		   //购买任务次数的标签

		[HideInInspector]
		[SerializeField]
		protected string titleStr = string.Empty;
		[HideInInspector]
		[SerializeField]
		protected string subTitleStr = string.Empty;
		[HideInInspector]
		[SerializeField]
		protected string curBuyMissionCountStr = string.Empty;
		[HideInInspector]
		[SerializeField]
		protected string vipMissionCountStr = string.Empty;
		/// <summary>
		/// Built in SetCurResetCountStr and written straight into curCountLabel.
		/// </summary>
		string curResetCountStr = string.Empty;
		[HideInInspector]
		[SerializeField]
		protected string nextVipResetCountStr = string.Empty;

		#endregion // Properties	

		#region Methods

		#region Private

		/// <summary>
		/// Requires a local player and buyPowerElement; value 0 and 1 pick the two recovery kinds.
		/// </summary>
		void ShowBuyPowerElement(short value)
		{
			//初始化界面显示
			titleStr = Localization.Get (buyPowerElement.titleKey);
			subTitleStr = Localization.Get (buyPowerElement.subTitlekey);
			nextVipResetCountStr = Localization.Get (buyPowerElement.nextVipLabelKey);

			//数据初始化
			GameObj.LocalPlayer local = DataProvider.SceneObjProvider.GetRealLocalPlayer ();

			int count_free = 0;               //可购买次数：免费
			int count_vip = 0;                //可购买次数：VIP
			int count_vip_next = 0;           //可购买次数（下个VIP等级）

			short cur_vip = local.FullPlayerData.vip_level_;		//当前VIP等级
			short vip_next = (short)(cur_vip+1);                    //下一个VIP等级
			// Cleared so the cost shows 0 until the queried price arrives through ResetItemPrice.
			buyPowerElement.price_ = 0;
			// A value other than 0 or 1 matches neither branch, so type, class_id and add_power
			// keep what an earlier call set.
			if (value == 0)            //体力
			{
				titleStr = titleStr.Replace ("{0}", "体力");
				subTitleStr = subTitleStr.Replace ("{0}", "体力");

				buyPowerElement.type = RecoveryEnum.RecoveryPower;
				buyPowerElement.class_id = GlobalConstCfgHelper.Instance.power_and_energy_restore_.energy_class_id_;
				buyPowerElement.add_power = GlobalConstCfgHelper.Instance.power_and_energy_restore_.energy_restore_val_;

			}
			else if (value == 1)        //耐力
			{
				titleStr = titleStr.Replace ("{0}", "耐力");
				subTitleStr = subTitleStr.Replace ("{0}", "耐力");

				buyPowerElement.type = RecoveryEnum.RecoveryEnergy;
				buyPowerElement.class_id = GlobalConstCfgHelper.Instance.power_and_energy_restore_.power_class_id_;
				buyPowerElement.add_power = GlobalConstCfgHelper.Instance.power_and_energy_restore_.power_restore_val_;
			}	
				
			//获取当前购买行动力的值
			short cnt = 0;
			// A missing entry leaves cnt at 0, meaning nothing bought yet.
			local.FullPlayerData.bag_data_.items_use_count_.TryGetValue (buyPowerElement.class_id, out cnt);
			buyPowerElement.cur_count = cnt;  

			//获取购买总行动力的次数
			count_free = local.GetItemUseCount (buyPowerElement.class_id);            //免费购买次数
			count_vip = local.GetVipItemUseCount (buyPowerElement.class_id, cur_vip);     //vip购买次数
			count_vip_next = local.GetVipItemUseCount (buyPowerElement.class_id, vip_next);		//下一个VIP购买次数

			// For example 2 free plus 3 VIP buys gives max_count 5; with cur_count 4, lost_count_
			// becomes 1.
			buyPowerElement.max_count = count_free + count_vip;      //当前总购买次数
			// Reused to hold the total at the next VIP level, e.g. 2 free plus 5 VIP gives 7.
			count_vip_next = count_free + count_vip_next;			 //下一个VIP的总购买次数

			//计算可以面板减次数的最大值
			buyPowerElement.lost_count_ = buyPowerElement.max_count - buyPowerElement.cur_count;

			//界面根据可加的次数做相关的显示
			if (buyPowerElement.lost_count_ == 0)
			{
				// Zero selection makes OnBuyPowerClick ignore the buy button.
				buyPowerElement.select_count_ = 0;
				if (buyPowerElement.noneNode != null && !buyPowerElement.noneNode.activeSelf)
				{
					buyPowerElement.noneNode.SetActive (true);	  //显示【无法购买体力、耐力】		
				}

				//隐藏绑钻花费的显示界面
				if (buyPowerElement.moneyNode != null && buyPowerElement.moneyNode.activeSelf)
				{
					buyPowerElement.moneyNode.SetActive (false);   //隐藏【绑定钻石花费】
				}

			}
			else
			{
				//设置购买体力、耐力的价格
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.QUERY_SHOP_ITEM_PRICE, (sbyte)1, buyPowerElement.class_id);

				// The price reply comes later through SetPrice, which redraws with this selection.
				buyPowerElement.select_count_ = 1;
				if (buyPowerElement.noneNode != null && buyPowerElement.noneNode.activeSelf)
				{
					buyPowerElement.noneNode.SetActive (false);
				}

				if (buyPowerElement.moneyNode != null && !buyPowerElement.moneyNode.activeSelf)
				{
					buyPowerElement.moneyNode.SetActive (true);	
				}
			}

			//设置下个VIP等级的最大可购买次数提示
			if (count_vip_next <= buyPowerElement.max_count)
			{
				// No hint when the next level adds nothing; with 7 against 5 it shows the next
				// level and 7.
				nextVipResetCountStr = string.Empty;
			}
			else
			{
				nextVipResetCountStr = nextVipResetCountStr.Replace ("{0}", vip_next.ToString ());
				nextVipResetCountStr = nextVipResetCountStr.Replace ("{1}", count_vip_next.ToString ());
			}

			// Runs before the price reply, so the cost label shows 0 at this point.
			ResetSelectCount ();
			if (buyPowerElement.nodeGo == null)
			{
				return;
			}

			if (!buyPowerElement.nodeGo.activeSelf)
			{
				buyPowerElement.nodeGo.SetActive(true);
			}
		}

		/// <summary>
		/// Writes "cur / max" into curCountLabel; with no buys left the whole pair is wrapped in
		/// the configured color, otherwise only cur is tinted. E.g. cur_count 4 plus select 1 shows
		/// "5 / 5".
		/// </summary>
		void SetCurResetCountStr(int cur, int max)
		{
			curResetCountStr = Localization.Get(buyPowerElement.countLabelkey);
			string  countStr = string.Empty;
			if (buyPowerElement.lost_count_ == 0)
			{
				countStr = ColorCfgHelper.Instance.Get("条件不足") +  cur.ToString() + " / " + max.ToString() + "[-]";
			}
			else
			{
				countStr = "[00ffff]" +  cur.ToString() + "[-] / " + max.ToString();
			}

			curResetCountStr = curResetCountStr.Replace("{0}", countStr);
			buyPowerElement.curCountLabel.text = curResetCountStr;
		}

		/// <summary>
		/// Cost is price times count in int; e.g. 50 × 3 = 150 against 100 gold is drawn in the
		/// configured color, while 150 against 200 is plain.
		/// </summary>
		void SetCurCostMoneyStr(int price, int cnt)
		{
			int cost = price * cnt;
			long hasMoney = DataProvider.LocalFullPlayerData.gold_money_;

			if(cost > hasMoney)
			 {
				buyPowerElement.priceLabel.text = ColorCfgHelper.Instance.Get("条件不足") +  cost.ToString() + "[-]";
			}
			else
			{
				buyPowerElement.priceLabel.text = cost.ToString(); 
			}	
		
		}

		/// <summary>
		/// Does nothing when the node is unset or already hidden.
		/// </summary>
		void HideBuyPowerElement()
		{
			if (buyPowerElement.nodeGo == null)
			{
				return;
			}

			if (buyPowerElement.nodeGo.activeSelf)
			{
				buyPowerElement.nodeGo.SetActive(false);	
			}
		}

		#region Button Event

		/// <summary>
		/// Stops when the selection reaches lost_count_, so the player cannot select more buys than
		/// remain.
		/// </summary>
		void OnAdditionClick(UIEventDispatcher sender)
		{
			if (buyPowerElement.select_count_ == buyPowerElement.lost_count_)
			{
				return;
			}

			buyPowerElement.select_count_ += 1;
			ResetSelectCount ();
		}

		/// <summary>
		/// Keeps at least one buy selected; a zero selection only comes from ShowBuyPowerElement.
		/// </summary>
		void OnReductionClick(UIEventDispatcher sender)
		{
			if (buyPowerElement.select_count_ <= 1)
			{
				return;
			}
			buyPowerElement.select_count_ -= 1;
			ResetSelectCount ();
		}
		#endregion //Button Event

		/// <summary>
		/// Redraws all three labels from select_count_; e.g. add_power 60 and select 2 shows 120.
		/// Needs countLabel, priceLabel and curCountLabel to be set.
		/// </summary>
		void ResetSelectCount()
		{
			buyPowerElement.countLabel.text = (buyPowerElement.add_power * buyPowerElement.select_count_).ToString ();
			SetCurCostMoneyStr (buyPowerElement.price_, buyPowerElement.select_count_);
			SetCurResetCountStr (buyPowerElement.cur_count + buyPowerElement.select_count_, buyPowerElement.max_count);
		}

		/// <summary>
		/// Stores the price answered for the query raised in ShowBuyPowerElement and redraws the
		/// cost.
		/// </summary>
		public void ResetItemPrice(int price)
		{
			buyPowerElement.price_ = price;
			ResetSelectCount ();
		}



		#region 购买关卡次数

		/// <summary>
		/// Stores the mission id for the reset event, then reads the used and allowed reset counts
		/// and the price from the local player.
		/// </summary>
		void ShowBuyCountElement(short missionId)
		{
			//初始化界面显示
			buyCountElement.curMissionId = missionId;
			titleStr = Localization.Get(buyCountElement.titleKey);
			subTitleStr = Localization.Get(buyCountElement.subTitleKey);

			//数据初始化
			GameObj.LocalPlayer local = DataProvider.SceneObjProvider.GetRealLocalPlayer ();
			short cur_count = local.GetMissionCurRespawnCount(missionId);                     //当前关卡重置的次数
			short count_vip = local.GetMissionRespawnCount(missionId, local.FullPlayerData.vip_level_);       //当前vip等级的关卡总共重置的次数
			short count_vip_next = local.GetMissionRespawnCount (missionId, (short)(local.FullPlayerData.vip_level_ + 1));   //下一个vip等级的关卡总共重置的次数

			//关卡重置次数显示
			long price = local.GetMissionRespawnPrice ((int)missionId);
			SetCurBuyMissionCountStr(cur_count, count_vip, price);

			// Hint shown only when the next VIP level allows more, e.g. 3 now and 5 next.
			if (count_vip_next > count_vip)
			{
				string vipCountStrTemp = Localization.Get(buyCountElement.nextVipLabelKey);
				vipCountStrTemp = vipCountStrTemp.Replace("{0}", (local.FullPlayerData.vip_level_+1).ToString());
				vipMissionCountStr = vipCountStrTemp.Replace("{1}", count_vip_next.ToString());
			}
			else
			{
				vipMissionCountStr = string.Empty;
			}

			if (buyCountElement.nodeGo == null)
			{
				return;
			}

			if (!buyCountElement.nodeGo.activeSelf)
			{
				buyCountElement.nodeGo.SetActive(true);
			}
		}

		/// <summary>
		/// canBuy is false only when cur equals max exactly; the price label is updated only while
		/// buying is possible.
		/// </summary>
		void SetCurBuyMissionCountStr(int cur, int max, long price)
		{
			curBuyMissionCountStr = Localization.Get(buyCountElement.resetCountLabelKey);
			string countStr = cur.ToString () + " / " + max.ToString ();

			buyCountElement.canBuy = true;
			if (cur == max)
			{
				countStr = ColorCfgHelper.Instance.Get("条件不足") + countStr + "[-]";
				buyCountElement.canBuy = false;
			}
			else if(buyCountElement.priceLabel != null)
			{
				buyCountElement.priceLabel.text = price.ToString ();
			}

			curBuyMissionCountStr = curBuyMissionCountStr.Replace("{0}", countStr);

			// priceGo follows canBuy and noCountGo the opposite; each is toggled only when its
			// state differs.
			if (buyCountElement.priceGo != null && buyCountElement.priceGo.activeSelf != buyCountElement.canBuy)
			{
				buyCountElement.priceGo.SetActive (buyCountElement.canBuy);
			}

			if (buyCountElement.noCountGo != null && buyCountElement.noCountGo.activeSelf == buyCountElement.canBuy)
			{
				buyCountElement.noCountGo.SetActive (!buyCountElement.canBuy);
			}
		}

		void HideBuyCountElement()
		{
			if (buyCountElement.nodeGo == null)
			{
				return;
			}

			if (buyCountElement.nodeGo.activeSelf)
			{
				buyCountElement.nodeGo.SetActive(false);	
			}
		}

		#endregion

		#endregion // Private

		#region Public
		/// <summary>
		/// dataArray[0] is the element type used by QuickBuyWindow and dataArray[1] the id; with
		/// fewer than two entries only the base call runs. Convert.ToInt16 throws if the value lies
		/// outside the short range.
		/// </summary>
		public override void FillData(object [] dataArray)
		{
			base.FillData (dataArray);
			if (dataArray.Length < 2)
			{
				return;
			}
			short tempId = Convert.ToInt16 (dataArray [1]);

			//dataArray[1]: 0 (体力) or 1(耐力) or missionID -- 任务ID
			if(tempId < 2)
			{
				HideBuyCountElement();
				ShowBuyPowerElement(tempId);
			}
			else
			{
				HideBuyPowerElement();
				ShowBuyCountElement (tempId);
			}
		}

		//设置体力、耐力的价格
		public override void SetPrice(int price)
		{
			ResetItemPrice (price);
		}

		#endregion // Public
		#region ButtonEvent

		//购买体力、耐力
		void OnBuyPowerClick(UIEventDispatcher sender)
		{
			// Blocks the zero selection set when no buys remain.
			if (buyPowerElement.select_count_ <= 0)
			{
				return;
			}
			//调用协议:
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.BUY_MISSION_INFO_ITEM, (sbyte)buyPowerElement.type, buyPowerElement.select_count_);
		}

		//购买关卡次数
		void OnBuyCountClick(UIEventDispatcher sender)
		{
			// Blocked once the mission's resets are used up.
			if (!buyCountElement.canBuy)
			{
				return;
			}

			//调用协议:重置关卡次数
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RESET_MISSION_LIMIT, buyCountElement.curMissionId);
		}

		#endregion
		#endregion // Methods
	}
}
