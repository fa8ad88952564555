/*
 * Shows the death screen of the tower activity: current floor, stone count, attack, defence and HP
 * bonuses, revive count, and the next revive's price with a gold or silver icon. FlushAll fills
 * every label on each show, and OnPreShow also sets the static isDie flag. OnRecover checks the
 * revive limit and the player's money before hiding and raising the revive event. OnExit gives up
 * the activity, and OnTemExit either leaves the room or, when isSafe is set, only hides the
 * window.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;
using GameObj.Assistant;
using UserInterface.Events;
using GameObj;
using UserInterface.Data;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/DFActivityDieWindow")]
	public class DFActivityDieWindow : UIWindow
	{
		public UILabel 		attackRate 		= null;					//攻击加成
		public UILabel 		defendRate 		= null; 				//防御加成
		public UILabel 		hpRate 			= null;					//气血加成
		public UILabel 		currentDimNum 	= null;					//当前压秘数
		public UILabel 		currentLayer 	= null;					//当前层
		public UISlider 	sliderObject 	= null;					//进度条滑块
		public UILabel 		sliderRate 		= null;					//滑块进度百分比
		public UILabel 		recoverNum 		= null;					//已使用复活次数
		public UILabel 		recoverCost 	= null;					//复活花费
		public UILabel 		myGold 			= null;					//已拥有
		public UILabel 		mySilver 		= null;					//已拥有
		public UILabel 		rewardDim 		= null;					//奖励压秘数量
		public GameObject 	goldTex 		= null; 				//金币
		public GameObject 	sliderTex 		= null; 				//银币

		//获取界面状态
		public static bool isDie 			= false;
		/// <summary>
		/// Static like isDie above, so both flags outlive this window and are shared with any other
		/// code that reads them.
		/// </summary>
		public static bool isSafe 			= false;

		void OnExit(UIEventDispatcher sender)
		{
			// These flags are set before the give-up event is raised, so any handler reading them
			// already sees the exit.
			DFActivityMainWindow.isEnterDefend = false;
			ActivityWindow.isDFActivityOpen = true;
			Hide ();
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_GIVEUP);
		}
		void OnTemExit(UIEventDispatcher sender)
		{
			// Unless isSafe is set, leaving clears the UI rollback stack, marks the player dead,
			// flags the activity as not open and raises LEAVE_ROOM; otherwise only this window
			// closes.
			if(!isSafe)
			{			
				UserInterface.Basis.UIManager.ClearRollback();
				isDie = true;
				ActivityWindow.isDFActivityOpen = false;
				UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
			}
			else
			{
				if(UserInterface.Basis.UIManager.Window<DFActivityDieWindow>())
				{
					UserInterface.Basis.UIManager.Window<DFActivityDieWindow>().Hide();
				}
			}
		}

		void OnNext(UIEventDispatcher sender)
		{

		}

		void OnRecover(UIEventDispatcher sender)
		{
            ActivityDefendData defend = (GameObj.Configs.ActivityCfgHelper.Instance.Get((int)ActivityType.DefendActivity).activity as ActivityDefendData);

            DefendActivityData defenddata = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
			// respawn_count_ counts revives already used; reaching the configured maximum blocks
			// further revives.
			if(defenddata.respawn_count_ == defend.respawn_data_.max_respawn_count_)
			{
				FlyTipsWindow.PushFlyTips("复活次数已达上限");
				return;
			}

			ActivityInfo info = DataProvider.ActivityPlayerData;
			ActivityStatus status = null;
            long _payNum = 0;

			if(info.activity_info.TryGetValue((short)ActivityType.DefendActivity, out status))
			{	
				// The price tier is keyed by the next revive number, so after 2 revives tier 3 is
				// charged. The larger of gold_ and silver_ is the price, e.g. gold 0 and silver
				// 500 charges 500 silver; when both are equal, the gold check is used.
				var temp = defend.respawn_data_.respawn_expends_[(short)(defenddata.respawn_count_ + 1)];
                _payNum = System.Math.Max(temp.gold_, temp.silver_);
				if(_payNum == temp.gold_)
				{
					if(DataProvider.LocalFullPlayerData.gold_money_ < _payNum)
					{
						FlyTipsWindow.PushFlyTips("元宝不足");
						return;
					}
				}
				else
				{
					if(DataProvider.LocalFullPlayerData.silver_money_ < _payNum)
					{
						FlyTipsWindow.PushFlyTips("银币不足");
						return;
					}
				}
			}
			else
			{
                // With no activity status yet, the first tier is used, matching what FlushAll
                // displays.
                var temp = defend.respawn_data_.respawn_expends_[1];
                _payNum = System.Math.Max(temp.gold_, temp.silver_);
				if(_payNum == temp.gold_)
				{
					if(DataProvider.LocalFullPlayerData.gold_money_ < _payNum)
					{
						FlyTipsWindow.PushFlyTips("元宝不足");
						return;
					}
				}
				else
				{
					if(DataProvider.LocalFullPlayerData.silver_money_ < _payNum)
					{
						FlyTipsWindow.PushFlyTips("银币不足");
						return;
					}
				}
			}
			// Only checks happen here; the window hides and DF_RECOVER is raised for other code to
			// perform the revive.
			Hide ();
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.DF_RECOVER);
		}

		protected override void OnPreShow() 
		{       
			isDie = true;
			FlushAll();
			base.OnPreShow();
		}

		private void FlushAll()
		{
            ActivityDefendData defend = (GameObj.Configs.ActivityCfgHelper.Instance.Get((int)ActivityType.DefendActivity).activity as ActivityDefendData);
            DefendActivityData defendData = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo().defend_data_;
			currentDimNum.text = defendData.stone_.ToString();

			ActivityInfo info = DataProvider.ActivityPlayerData;
			ActivityStatus status = null;

			// Both currency icons start hidden so that exactly one is shown below: gold when the
			// tier's gold_ is nonzero, silver otherwise.
			goldTex.SetActive (false);
			sliderTex.SetActive (false);

			if(info.activity_info.TryGetValue((short)ActivityType.DefendActivity, out status))
			{
				currentLayer.text = "当前 " + status.cur_count_.ToString() + " 层";
				recoverNum.text = defendData.respawn_count_.ToString() + "/" + defend.respawn_data_.max_respawn_count_.ToString();

                var temp = defend.respawn_data_.respawn_expends_[(short)(defendData.respawn_count_ + 1)];
                recoverCost.text = "X" + System.Math.Max(temp.gold_, temp.silver_).ToString();

				if(temp.gold_ != 0)
				{
					goldTex.SetActive(true);
				}
				else
				{
					sliderTex.SetActive(true);
				}
			}
			else
			{
				currentLayer.text = "当前 0 层";
				recoverNum.text = "0/" + defend.respawn_data_.max_respawn_count_.ToString();

                var temp = defend.respawn_data_.respawn_expends_[1];
                recoverCost.text = "X" + System.Math.Max(temp.gold_, temp.silver_).ToString();

				if(temp.gold_ != 0)
				{
					goldTex.SetActive(true);
				}
				else
				{
					sliderTex.SetActive(true);
				}
			}

			sliderRate.text = "0%";

			// The additions are stored in hundredths of a percent: atk_addition_ 1250 becomes
			// 12.5, shown with the fixed-point format's usual two decimals as 12.50%.
			double __atk_addition = defendData.atk_addition_ / 100.0;
			double __def_addition = defendData.def_addition_ / 100.0; 
			double __hp_addition = defendData.hp_addition_ / 100.0;

			string atk_addition = string.Format("{0:F}", __atk_addition);
			attackRate.text = "攻击 + " + atk_addition + "%";
			string def_addition = string.Format("{0:F}", __def_addition);
			defendRate.text = "防御 + " + def_addition + "%";
			string hp_addition = string.Format("{0:F}", __hp_addition);
			hpRate.text = "气血上限 + " + hp_addition + "%";

			myGold.text = "X" + DataProvider.LocalFullPlayerData.gold_money_.ToString();
			mySilver.text = "X" + DataProvider.LocalFullPlayerData.silver_money_.ToString();

			rewardDim.text = defend.respawn_data_.respawn_reward_stone_.ToString() + "个";
		}
	}
}
