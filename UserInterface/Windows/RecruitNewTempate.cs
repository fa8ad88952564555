/*
 * Drives the recruit tab. It fills a grid of slots, labels and costs from the seek config and
 * player data, lets one of three paid modes be toggled, and sends single or ten-draw requests.
 * Init sets the mode cost labels, hooks StopRound to the show animation and lays out the grid,
 * while FlushAllData repaints it from current data. StartRound arms a highlight that Update
 * advances through UpdateRound every 0.1 s; after a full lap, OnEnterNext compares each slot with
 * the result in _misc_data and stops on a match. The three select flags and the cached single_cost
 * and double_cost link the checkbox handlers to the draw buttons.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj;
using GameObj.Configs;
using UserInterface.Controls;
using GameData;
using UserInterface;
using UserInterface.Events;
using UserInterface.Windows.Common;
using GameCommon;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/RecruitNewTemplate")]
	public class RecruitNewTemplate : UIDataSource
	{
		[HideInInspector]
		public bool isRun = false;
		/// <summary>
		/// Slot the highlight is on, 0 to 15; UpdateRound wraps it back to 0 after 16 steps.
		/// </summary>
		private int index = 0;
		public GameObject target = null;
		/// <summary>
		/// Slot components under recruitContainer; the code indexes them in column order and
		/// assumes at least 16 entries for the lap.
		/// </summary>
		private RecruitGridItem[] items = null;
		/// <summary>
		/// Seconds gathered since the highlight last moved.
		/// </summary>
		private float elapse = 0;
		/// <summary>
		/// False during the first lap after StartRound, so the highlight cannot stop before it has
		/// gone round once.
		/// </summary>
		private bool _one_round = false;
		public static bool isSingleSeek = false;
		/// <summary>
		/// Op index of the last ten-draw, read by HeroTenRcruitTemplate to repeat it.
		/// </summary>
		public static int temp_id = 0;
		[HideInInspector]
		public MiscServantSeekHeroRsp _misc_data = null;
		public Common.HeroShowTemplate showTemplate = null;
		public GameObject left_yes = null;
		public GameObject left_no = null;
		public GameObject middle_yes = null;
		public GameObject middle_no = null;
		public GameObject right_yes = null;
		public GameObject right_no = null;
		/// <summary>
		/// At most one of these three flags is true, because each press handler clears the other
		/// two; all false means the free mode.
		/// </summary>
		private bool is_left_select = false;
		private bool is_middle_select = false;
		private bool is_right_select = false;
		public GameObject recruitContainer = null;
		public UILabel gold_num = null;
		public UILabel employ_num = null;
		public UILabel employ_cost_single = null;
		public UILabel employ_cost_ten = null;
		public UILabel employ_gold_cost_single = null;
		public UILabel employ_gold_cost_ten = null;
		public UILabel left_gold_cost = null;
		public UILabel middle_gold_cost = null;
		public UILabel right_gold_cost = null;
		public UITexture employ_icon1 = null;
		public UITexture employ_icon2 = null;
		public UITexture employ_icon3 = null;
		public GameObject gray_mask = null;
		private int employ_count = 0;
		private long money_count = 0;
		public UIButtonControl _btn_ctrl_1 = null;
		public UIButtonControl _btn_ctrl_2 = null;
		private int op_index = 0;
		private int single_cost = 0;
		private int double_cost = 0;
		/// <summary>
		/// Repaints gold, seek-item count, icons and every slot from current player data, including
		/// servants placed in open custom slots and the lock texts, then refreshes the mode costs.
		/// </summary>
		public void FlushAllData()
		{
			gold_num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.gold_money_.ToString();

			ServantSeekHeroType typeCfg = null;
			// Walks the whole seek-type map and keeps the last value, so typeCfg is the final
			// entry in iteration order, or null on an empty map.
			GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Begin();
			while (GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Next())
			{
				typeCfg = GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Value;
			}
			if(typeCfg != null)
			{
				employ_num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(typeCfg.seek_item_classid_).ToString();
				employ_count = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(typeCfg.seek_item_classid_);
			}

			// Seeds the cached gold so Update only rewrites the label when gold changes.
			money_count = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.gold_money_;

			GameObj.Configs.ItemCfgDataHelper helper = GameObj.Configs.ItemCfgHelper.Instance.Get(typeCfg.seek_item_classid_);
			// Builds the icon path as this root plus icon_id_ plus ".png"; the same icon is queued
			// on all three textures before BeginLoad starts the load.
			string root_path = "Textures/UI/Icon/";
			if(helper != null)
			{
				string res = root_path + helper.data.icon_id_;
				res += ".png";
				UIManager.Window<RecruitWindow>().RequestLoad(res, employ_icon1);
				UIManager.Window<RecruitWindow>().RequestLoad(res, employ_icon2);
				UIManager.Window<RecruitWindow>().RequestLoad(res, employ_icon3);
				UIManager.Window<RecruitWindow>().BeginLoad();
			}
			// Running position counters per slot kind (green, blue, open custom). For example,
			// columns Q1, Q1, Q2, open custom give _pos 0, 1, 0, 0.
			int temp_count1 = 0;
			int temp_count2 = 0;
			int temp_count3 = 0;
			items = recruitContainer.GetComponentsInChildren<RecruitGridItem>(true);
			List <ServantSeekHeroColumnData>columns = GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_column_;

			for(int i=0;i < columns.Count;++i)
			{
				// Rebinds each slot's grid item to the recruit window before it is shown.
				items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].SetWindow(UIManager.Window<RecruitWindow>());
				if(columns[i].custom_)
				{
					if(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.vip_level_ >= columns[i].open_vip_level_)
					{
						items[i]._pos = temp_count3;
						temp_count3++;
						items[i]._status = 3;
						// Solt is the 1-based slot number that ClickItem later receives.
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].Solt = i+1;
						// Slot 11 gets no ClickItem handler; OnOpClick opens that slot instead.
						if(i+1 != 11)
						{
							items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].onClickEvent += ClickItem;
						}
						else
						{

						}
						FullPlayerInfo info = DataProvider.LocalFullPlayerData;
						// seek_hero_column_ is keyed by the 1-based slot number and holds the
						// placed servant's class id.
						if(info.servant_bag_data_.seek_hero_column_.ContainsKey((short)(i+1)))
						{
							short classid = info.servant_bag_data_.seek_hero_column_[(short)(i+1)];
							ServantItemData data = new ServantItemData();
							ServantAttrCfg cfg = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(classid);
							data.class_id_ = classid;
							items[i]._classid = classid;
							items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowName(false);
							items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantInfo(data, 0);
							// The label is the quality color prefix followed by the servant name.
							items[i]._lock_label.text = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor((short)cfg.quality_) + cfg.name_;
						}
						else
						{
							items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowName(false);
							items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantInfo(null, 0);
							items[i]._lock_label.text = "点击放置武将";
						}
						items[i].blue.SetActive(false);
						items[i].green.SetActive(false);
						items[i].backgound.SetActive(false);
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowMask(false);
						items[i]._lock_label.gameObject.SetActive(true);
					}
					else
					{
						// Locked slots take their column index as _pos rather than a kind counter.
						items[i]._pos = i;
						items[i]._status = 0;
						items[i].blue.SetActive(false);
						items[i].green.SetActive(false);
						items[i].backgound.SetActive(false);
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowMask(true);
						// Shows the required VIP level in red using color markup.
						items[i]._lock_label.text = "VIP[ff0000]"+columns[i].open_vip_level_.ToString()+"[-]级开启";
						items[i]._lock_label.gameObject.SetActive(true);
					}
				}
				else if(columns[i].produce_quality_ == 1)
				{
					items[i]._pos = temp_count1;
					temp_count1++;
					items[i]._status = 1;
					items[i].blue.SetActive(false);
					items[i].green.SetActive(true);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantColor(ServantQualities.Q1);
					items[i].backgound.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
				}
				else if(columns[i].produce_quality_ == 2)
				{
					items[i]._pos = temp_count2;
					temp_count2++;
					items[i]._status = 2;
					items[i].blue.SetActive(true);
					items[i].green.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantColor(ServantQualities.Q2);
					items[i].backgound.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
				}
				else
				{
					Debug.Log("ServantSeekHeroColumnData is Null!");
				}
			}
			SetCheckBoxStatus();
		}

		/// <summary>
		/// Shows the selected paid mode and caches its cost in single_cost and double_cost. With no
		/// mode selected both labels and both costs are 0.
		/// </summary>
		private void SetCheckBoxStatus()
		{
			// With a cost of 20 and 150 gold, the single label reads 20 and the ten label reads
			// 200 wrapped in red markup, because 150 is less than 200.
			long realmoney = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.gold_money_;
			left_yes.SetActive(false);
			left_no.SetActive(true);
			middle_yes.SetActive(false);
			middle_no.SetActive(true);
			right_yes.SetActive(false);
			right_no.SetActive(true);
			employ_gold_cost_single.text = "0";
			employ_gold_cost_ten.text = "0";
			single_cost = 0;
			double_cost = 0;
			// Keys 2, 3 and 4 of this map belong to the left, middle and right modes, matching the
			// op_index values sent by OnPressSingle and OnPressTen.
			CoreSystem.Basis.Map<short, GameObj.Configs.ServantSeekHeroType> map = GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_;
			if(is_left_select && !is_middle_select && !is_right_select)
			{
				left_yes.SetActive(true);
				left_no.SetActive(false);
				ServantSeekHeroType typeCfg = map[(short)2];
				employ_gold_cost_single.gameObject.SetActive(true);
				employ_gold_cost_ten.gameObject.SetActive(true);
				if(realmoney < typeCfg.cost_)
				{
					employ_gold_cost_single.text = "[ff0000]"+typeCfg.cost_.ToString()+"[-]";
				}
				else
				{
					employ_gold_cost_single.text = typeCfg.cost_.ToString();
				}
				if(realmoney < typeCfg.cost_ * 10)
				{
					employ_gold_cost_ten.text = "[ff0000]"+(typeCfg.cost_*10).ToString()+"[-]";
				}
				else
				{
					employ_gold_cost_ten.text = (typeCfg.cost_*10).ToString();
				}
				single_cost = typeCfg.cost_;
				// double_cost holds the ten-draw price, ten times the single cost, and OnPressTen
				// checks gold against it.
				double_cost = typeCfg.cost_ * 10;
			}
			if(!is_left_select && is_middle_select && !is_right_select)
			{
				middle_no.SetActive(false);
				middle_yes.SetActive(true);
				ServantSeekHeroType typeCfg = map[(short)3];
				employ_gold_cost_single.gameObject.SetActive(true);
				employ_gold_cost_ten.gameObject.SetActive(true);
				if(realmoney < typeCfg.cost_)
				{
					employ_gold_cost_single.text = "[ff0000]"+typeCfg.cost_.ToString()+"[-]";
				}
				else
				{
					employ_gold_cost_single.text = typeCfg.cost_.ToString();
				}
				if(realmoney < typeCfg.cost_ * 10)
				{
					employ_gold_cost_ten.text = "[ff0000]"+(typeCfg.cost_*10).ToString()+"[-]";
				}
				else
				{
					employ_gold_cost_ten.text = (typeCfg.cost_*10).ToString();
				}
				single_cost = typeCfg.cost_;
				double_cost = typeCfg.cost_ * 10;
			}
			if(!is_left_select && !is_middle_select && is_right_select)
			{
				right_no.SetActive(false);
				right_yes.SetActive(true);
				ServantSeekHeroType typeCfg = map[(short)4];
				employ_gold_cost_single.gameObject.SetActive(true);
				employ_gold_cost_ten.gameObject.SetActive(true);
				if(realmoney < typeCfg.cost_)
				{
					employ_gold_cost_single.text = "[ff0000]"+typeCfg.cost_.ToString()+"[-]";
				}
				else
				{
					employ_gold_cost_single.text = typeCfg.cost_.ToString();
				}
				if(realmoney < typeCfg.cost_ * 10)
				{
					employ_gold_cost_ten.text = "[ff0000]"+(typeCfg.cost_*10).ToString()+"[-]";
				}
				else
				{
					employ_gold_cost_ten.text = (typeCfg.cost_*10).ToString();
				}
				single_cost = typeCfg.cost_;
				double_cost = typeCfg.cost_ * 10;
			}
		}

		private void OnOpClick(UIEventDispatcher sender)
		{
			// Opens the servant pack for slot 11, the custom slot that Init and FlushAllData leave
			// without a ClickItem handler.
			UIManager.Show<ServantPackWindow>(new object[]{
				MESSAGE_TYPE.RECRUIT_SOUL_WINDOW,
				11,
				11,
				EXE_TYPE.NORMAL,
			});
		}
		
		/// <summary>
		/// index is the grid item's 1-based Solt, passed as both window arguments.
		/// </summary>
		private void ClickItem(int index)
		{
			UIManager.Show<ServantPackWindow>(new object[]{
				MESSAGE_TYPE.RECRUIT_SOUL_WINDOW,
				index,
				index,
				EXE_TYPE.NORMAL,
			});
		}
		
		/// <summary>
		/// Sets the three mode cost labels from map keys 2 to 4 and hooks StopRound to the end of
		/// the show animation. It then lays out the grid like FlushAllData, but without placed
		/// servants, lock texts, counts or icons.
		/// </summary>
		public void Init()
		{
			CoreSystem.Basis.Map<short, GameObj.Configs.ServantSeekHeroType> map = GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_;
			ServantSeekHeroType leftCfg = map[(short)2];
			left_gold_cost.text = leftCfg.cost_.ToString();
			ServantSeekHeroType middleCfg = map[(short)3];
			middle_gold_cost.text = middleCfg.cost_.ToString();
			ServantSeekHeroType rightCfg = map[(short)4];
			right_gold_cost.text = rightCfg.cost_.ToString();

			// Runs before the grid is built, so the cost labels show the current selection, which
			// starts with no mode selected.
			SetCheckBoxStatus();


			int temp_count1 = 0;
			int temp_count2 = 0;
			int temp_count3 = 0;
			items = recruitContainer.GetComponentsInChildren<RecruitGridItem>(true);
			// When the show animation ends, StopRound hides the highlight.
			showTemplate.AnimationFinishEvent += StopRound;
			List <ServantSeekHeroColumnData>columns = GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_column_;

			for(int i=0;i < columns.Count;++i)
			{
				items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].SetWindow(UIManager.Window<RecruitWindow>());
				if(columns[i].custom_)
				{
					if(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.vip_level_ >= columns[i].open_vip_level_)
					{
						items[i]._pos = temp_count3;
						temp_count3++;
						items[i]._status = 3;
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].Solt = i+1;
						if(i+1 != 11)
						{
							items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].onClickEvent += ClickItem;
						}
						else
						{

						}
						items[i].blue.SetActive(false);
						items[i].green.SetActive(false);
						items[i].backgound.SetActive(false);
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowMask(false);
					}
					else
					{
						items[i]._pos = i;
						items[i]._status = 0;
						items[i].blue.SetActive(false);
						items[i].green.SetActive(false);
						items[i].backgound.SetActive(false);
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
						items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowMask(true);
					}
				}
				else if(columns[i].produce_quality_ == 1)
				{
					items[i]._pos = temp_count1;
					temp_count1++;
					items[i]._status = 1;
					items[i].blue.SetActive(false);
					items[i].green.SetActive(true);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantColor(ServantQualities.Q1);
					items[i].backgound.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
				}
				else if(columns[i].produce_quality_ == 2)
				{
					items[i]._pos = temp_count2;
					temp_count2++;
					items[i]._status = 2;
					items[i].blue.SetActive(true);
					items[i].green.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantColor(ServantQualities.Q2);
					items[i].backgound.SetActive(false);
					items[i]._grid.GetComponentsInChildren<UIGridItem>(true)[0].gameObject.SetActive(true);
				}
				else
				{
					Debug.Log("ServantSeekHeroColumnData is Null!");
				}
			}
		}

		private void OnPressLeft(UIEventDispatcher sender)
		{
			// Pressing an already selected mode deselects it and falls back to free mode; pressing
			// another mode switches to it.
			is_left_select = !is_left_select;
			is_middle_select = false;
			is_right_select = false;
			SetCheckBoxStatus();
		}
		private void OnPressMiddle(UIEventDispatcher sender)
		{
			is_left_select = false;
			is_middle_select = !is_middle_select;
			is_right_select = false;
			SetCheckBoxStatus();
		}
		private void OnPressRight(UIEventDispatcher sender)
		{
			is_left_select = false;
			is_middle_select = false;
			is_right_select = !is_right_select;
			SetCheckBoxStatus();
		}
		private void OnPressSingle(UIEventDispatcher sender)
		{
			// op_index is 1 with no mode selected and 2, 3 or 4 for left, middle or right, the
			// same keys used for costs.
			int op_index = 1;
			if(is_left_select == true)
			{
				op_index = 2;
			}
			else if(is_middle_select == true)
			{
				op_index = 3;
			}
			else if(is_right_select == true)
			{
				op_index = 4;
			}

			ServantSeekHeroType typeCfg = null;
			GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Begin();
			while (GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Next())
			{
				typeCfg = GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Value;
			}
			// A single draw needs at least one seek item from the last seek-type entry, plus gold
			// covering single_cost.
			if(DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(typeCfg.seek_item_classid_) < 1)
			{//不足令，Tips
				FlyTipsWindow.PushFlyTips("招贤令不足");
				return;
			}

			if(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.gold_money_ < single_cost)
			{
				FlyTipsWindow.PushFlyTips("元宝不足");
				return;
			}

			// Both draw buttons stay disabled until HeroTenRcruitTemplate.OnLeave re-enables them.
			_btn_ctrl_1.Disabled = true;
			_btn_ctrl_2.Disabled = true;
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_SOUL_ONE, (sbyte)op_index, (sbyte)1);
		}
		private void OnPressTen(UIEventDispatcher sender)
		{
			int op_index = 1;
			if(is_left_select == true)
			{
				op_index = 2;
			}
			else if(is_middle_select == true)
			{
				op_index = 3;
			}
			else if(is_right_select == true)
			{
				op_index = 4;
			}
			
			ServantSeekHeroType typeCfg = null;
			GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Begin();
			while (GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Next())
			{
				typeCfg = GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Value;
			}
			// A ten-draw needs ten seek items and gold covering double_cost.
			if(DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(typeCfg.seek_item_classid_)  < 10)
			{//令牌不足，Tips
				FlyTipsWindow.PushFlyTips("招贤令不足");
				return;
			}
			
			if(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.gold_money_ < double_cost)
			{
				FlyTipsWindow.PushFlyTips("元宝不足");
				return;
			}
			// Stored so the ten-recruit popup can repeat a draw in this mode.
			temp_id = op_index;
			_btn_ctrl_2.Disabled = true;
			UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RECRUIT_SOUL_ONE, (sbyte)op_index, (sbyte)10);
		}
		/// <summary>
		/// _t_pos is the 1-based slot number, hence the -1 index. A servant guid that cannot be
		/// found clears the slot's class id to 0 and empties the grid item before the full repaint.
		/// </summary>
		public void FlushGridItem(sbyte _t_pos, long _t_guid)
		{
			RecruitGridItem _t_item =  items[_t_pos-1];
			_t_item._grid.GetComponentsInChildren<UIGridItem>(true)[0].SetWindow(UIManager.Window<RecruitWindow>());
			ServantItemData _t_data = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetServantData(_t_guid);
			_t_item._classid = _t_data != null ? _t_data.class_id_ : (short)0;
			if(_t_data != null)
			{
				_t_item._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantInfo(_t_data, 0);
			}
			else
			{
				_t_item._grid.GetComponentsInChildren<UIGridItem>(true)[0].ShowServantInfo(null, 0);
			}
			FlushAllData();
		}
		//--------------------------------------------------------
		
		public void StartRound() {

			// Starts the highlight on the first slot and restarts the lap, so no stop is checked
			// until 16 steps have passed.
			target.transform.position = new Vector3(items[0].gameObject.transform.position.x, items[0].gameObject.transform.position.y, items[0].gameObject.transform.position.z);
			target.SetActive (true);
			index = 0;
			_one_round = false;
			isRun = true;
		}
		public void StopRound() {
			
			target.SetActive (false);
		}
		
		public void UpdateRound() {
			if (isRun == true) {
				elapse += Time.deltaTime;
				// One step every 0.1 s, so one 16-slot lap takes about 1.6 s.
				if (elapse >= 0.1f) {
					elapse = 0f;
					OnEnterNext ();
					index++;
					if (index == 16) {
						_one_round  = true;
						// Random.Range with ints excludes the upper bound, so _stopPos is 0 to 3;
						// a new value is drawn at the end of each lap.
						_stopPos = UnityEngine.Random.Range(0,4);
						index = 0;
					}
				}
			}
		}
		/// <summary>
		/// Advances the highlight each frame, then polls the seek-item count and gold and rewrites
		/// their labels only when a value differs from its cached copy.
		/// </summary>
		private void Update()
		{
			UpdateRound();
			ServantSeekHeroType typeCfg = null;
			GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Begin();
			while (GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Next())
			{
				typeCfg = GameObj.Configs.ServantCfgHelper.Instance.servant_seek_hero_cfg_.servant_seek_type_.Value;
			}

			int curr_employ_count = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(typeCfg.seek_item_classid_);
			if(curr_employ_count != employ_count)
			{
				employ_num.text = curr_employ_count.ToString();
				employ_count = curr_employ_count;
			}

			long curr_money_count = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.gold_money_;
			if(curr_money_count != money_count)
			{
				gold_num.text = curr_money_count.ToString();
				money_count = curr_money_count;
			}
		}
		
		/// <summary>
		/// Kind position (0 to 3) where a green or blue slot may stop the highlight; UpdateRound
		/// draws it.
		/// </summary>
		private int _stopPos = 0;
		/// <summary>
		/// Stops the highlight when it lands on a matching slot. Custom and locked slots match by
		/// the exact class id; green and blue slots match by quality and the random position _stopPos.
		/// </summary>
		private void OnEnterNext() {

			Vector3 _t_pos = new Vector3(items[index].gameObject.transform.position.x, items[index].gameObject.transform.position.y, items[index].gameObject.transform.position.z);
			target.transform.position = _t_pos;
			if (_one_round) {
				// The key of the last entry in classid_ is taken as the drawn servant.
				short _single_drop_serid = 0;
				_misc_data.classid_.Begin();
				while (_misc_data.classid_.Next())
				{
					_single_drop_serid = _misc_data.classid_.Key;
				}
				if(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.servant_bag_data_.is_first_seek_hero_)
				{//新手强制单抽到关羽
					_single_drop_serid = 14013;
				}

				ServantAttrCfg _t_cfg = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(_single_drop_serid);
				RecruitGridItem _t_item = items[index];
				// Locked and open custom slots stop only when their class id equals the drawn id.
				if (_t_item._status == 0 || _t_item._status == 3)
				{
					if (_t_item._classid == _single_drop_serid)
					{
						UIManager.Window<RecruitWindow>().gray_mask.SetActive(true);
						showTemplate.SetWindow(UIManager.Window<RecruitWindow>());
						showTemplate.PlayAnimation(_single_drop_serid, true, false, 5, true);
						isRun = false;
					}
				}	
				// For example, a drawn servant of quality 2 with _stopPos 1 stops on the blue slot
				// whose _pos is 1. If no slot matches, the highlight keeps cycling and a new
				// _stopPos is drawn each lap.
				if (_t_item._status == 1 && _stopPos == _t_item._pos && _t_cfg.quality_ == 1) 
				{//绿
					UIManager.Window<RecruitWindow>().gray_mask.SetActive(true);
					showTemplate.SetWindow(UIManager.Window<RecruitWindow>());
					showTemplate.PlayAnimation(_single_drop_serid, true, false,5, true);
					// Clearing isRun halts UpdateRound; the highlight stays visible until the
					// animation end triggers StopRound.
					isRun = false;
				}
				else if (_t_item._status == 2 && _stopPos == _t_item._pos && _t_cfg.quality_ == 2)
				{//蓝
					UIManager.Window<RecruitWindow>().gray_mask.SetActive(true);
					showTemplate.SetWindow(UIManager.Window<RecruitWindow>());
					showTemplate.PlayAnimation(_single_drop_serid, true, false,5, true);
					isRun = false;
				}
			}
		}
	}

	public class RecruitBtnCell : MonoBehaviour
	{
		public GameObject _selected = null;
		public GameObject _non_selected = null;
		public int index = 0;
	}
	
	/// <summary>
	/// Per-slot state read by OnEnterNext. _status is 0 for a locked custom slot, 1 for green, 2
	/// for blue and 3 for an open custom slot. _pos is the position within that kind, and _classid
	/// is the servant shown in the slot.
	/// </summary>
	public class RecruitGridItem : MonoBehaviour
	{
		public int _status = 3;
		public GameObject _grid = null;
		public int _pos = 0;
		public GameObject green = null;
		public GameObject blue = null;
		public GameObject backgound = null;
		public UILabel _lock_label = null;
		[HideInInspector]
		public short _classid = 0;
	}
}
