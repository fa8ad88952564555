/*
 * Fills a grid of shop cells from the local player's commodity list, opens a detail popup when a
 * cell is clicked, and counts down to the shop's next refresh. Init must run first: it numbers
 * each MysteryShopCell under cell_mask by child order and hooks its click, so slot i and
 * RefreshData's goods[i] refer to the same entry. RefreshData writes each cell, queues icon loads
 * on the MysteryShopWindow, starts them with one BeginLoad, and sets _flush_time from the player's
 * last update time. UpdateFlush then ticks that value down and raises MYSTERY_ENTER_SHOP when it
 * runs out. Buy and refresh actions are only passed on as UI events.
 */
using UnityEngine;
using System.Diagnostics;

using UserInterface.Events;

using Debug = UnityEngine.Debug;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Windows;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using System.Collections.Generic;
using GameData;

[AddComponentMenu("SylaNo/UIElement/MysteryShopTemplate")]
public class MysteryShopTemplate : UIDataSource 
{
	public GameObject			gold_item = null;
	public UITexture 			flush_item = null;
	public UITexture 			res_icon = null;
	public UILabel 				cost_num = null;
	/// <summary>
	/// Folder prefix for icon textures; each load path is this prefix, then an item's icon_id_,
	/// then ".png".
	/// </summary>
	string 						iconPath = "Textures/UI/Icon/";
	public UILabel 				cd = null;
	public UILabel 				cost = null;
	public UILabel 				res_1 = null;
	public UILabel 				res_2 = null;

	public GameObject 			cell_mask = null;
	
	/// <summary>
	/// Seconds left until the shop refresh. RefreshData sets it and UpdateFlush decrements it, and
	/// it can go below zero.
	/// </summary>
	long						_flush_time = 0;
	/// <summary>
	/// Frame time that UpdateFlush has summed since its last one-second tick.
	/// </summary>
	float						_elpase = 0;

	public UILabel				flush_item_num = null;

	public GameObject			gold_flush_obj = null;
	public GameObject			flush_item_obj = null;


	/// <summary>
	/// Opens the popup that matches the clicked entry's item type. The slot is the number Init gave
	/// the cell and is used directly as an index into commodity_datas_. Types other than equip,
	/// item and talent open nothing.
	/// </summary>
	void OnClickCell (int slot)
	{
		List<SecretGoodsData> goods = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_datas_;
		ItemCfgDataHelper item_data =ItemCfgHelper.Instance.Get (goods[slot].commodity_id_);
		if (item_data.data.item_type_ == (sbyte)_eItemClassType.EQUIP) 
		{
			ItemDataBase newData = ItemFactory.CreateEquip (goods[slot].commodity_id_,(int)item_data.data.quality_);
			// Copies the shop entry's count onto the new data so the popup shows the quantity on
			// offer.
			newData.count_ = goods[slot].count_;
			UIManager.Show<EquipPopUpWindow>(newData,2);
		}
		else if (item_data.data.item_type_ == (sbyte)_eItemClassType.ITEM)
		{
			ItemDataBase newData = ItemFactory.CreateItem(goods[slot].commodity_id_, item_data.data.quality_,0);
			newData.count_ = goods[slot].count_;
			UIManager.Show<ItemPopUpWindow>(newData,2);
		}
		else if (item_data.data.item_type_ == (sbyte)_eItemClassType.TALENT) 
		{
			ItemDataBase newData = TalentCfgHelper.Instance.CreateTalentItemData(goods[slot].commodity_id_, (short)item_data.data.quality_);
			newData.count_ = goods[slot].count_;			
			UIManager.Show<TalentPopUpWindow>( new TalentPopUpWindowData(1, newData, TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_CLOSE, null));
		}
	}


	public void Init()
	{
		// Inactive cells are included (true), so this numbering matches RefreshData, which fetches
		// the cells with the same call.
		MysteryShopCell[] list = cell_mask.GetComponentsInChildren<MysteryShopCell> (true);
		for (int i = 0; i < list.Length; i++)
		{
			// The slot handed back to OnClickCell is the cell's position among cell_mask's child
			// cells.
			list[i]._gird.Solt = i;

			list[i]._gird.onClickEvent += OnClickCell;
		}
	}
	public void RefreshData()
	{
		MysteryShopCell[] list = cell_mask.GetComponentsInChildren<MysteryShopCell> (true);
		List<SecretGoodsData> goods = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_datas_;
		// Only min(cells, goods) cells are written. With 8 cells and 6 goods, cells 0–5 are filled
		// and cells 6–7 keep their previous state.
		for (int i = 0; i < list.Length && i < goods.Count; i++) 
		{
			list[i].gameObject.SetActive(true);
			ItemCfgDataHelper item_data = ItemCfgHelper.Instance.Get (goods[i].commodity_id_);
			// The class id is stored before the null check. A cell whose item config is missing is
			// still activated and carries an id for OnBuyItem, but its grid, name and price are
			// not rewritten.
			list [i]._class_id = goods [i].commodity_id_;
			if(null == item_data)
			{
				continue;
			}
			list[i]._gird.SetWindow (UIManager.Window<MysteryShopWindow> ());
			if (item_data.data.item_type_ == (sbyte)_eItemClassType.EQUIP) 
			{
				ItemDataBase newData = ItemFactory.CreateEquip (goods[i].commodity_id_,(int)item_data.data.quality_);
				list[i]._gird.ShowItemInfo (newData,9);
			}
			else if (item_data.data.item_type_ == (sbyte)_eItemClassType.ITEM)
			{
				ItemDataBase newData = ItemFactory.CreateItem(goods[i].commodity_id_,(int)item_data.data.quality_,0);
				list[i]._gird.ShowItemInfo (newData,9);
			}
			else if (item_data.data.item_type_ == (sbyte)_eItemClassType.TALENT) 
			{
				ItemDataBase newData = TalentCfgHelper.Instance.CreateTalentItemData (goods[i].commodity_id_,(short)item_data.data.quality_);
				list[i]._gird.ShowTalentInfo(newData,0);
			}
			list[i]._name.text = ColorCfgHelper.Instance.GetQualityColor((short)item_data.data.quality_) + item_data.data.name_;
			list[i]._gird.SetNum(goods[i].count_,false);
			list[i]._gird.ShowNum(true);
			list[i]._cost.text = goods[i].price_.ToString();
			// OnBuyItem sends _index back, so it must equal the entry's position in goods.
			list[i]._index = i;
			// A half_state_ of 1 shows the halfCost marker; any other value hides it.
			if(1 == goods[i].half_state_)
			{
				list[i].halfCost.SetActive(true);
			}
			else
			{
				list[i].halfCost.SetActive(false);
			}
			// A buy_times_limit_ of exactly 1 leaves the cell buyable. Any other value, including
			// 0, shows buyOut and disables the button.
			if(1 == goods[i].buy_times_limit_)
			{
				list[i].buyOut.SetActive(false);
				list[i]._btn_ctrl.Disabled = false;
			}
			else
			{
				list[i].buyOut.SetActive(true);
				list[i]._btn_ctrl.Disabled = true;
			}

			// The same currency icon is requested again for every cell. All of these requests are
			// started by the single BeginLoad at the end of the method.
			ItemCfgDataHelper data = ItemCfgHelper.Instance.Get (GlobalConstCfgHelper.Instance.soul_item_id_);
			if(null != data)
			{
				string path = iconPath + data.data.icon_id_;
				path += ".png";
				UIManager.Window<MysteryShopWindow>().RequestLoad (path, list[i]._res_icon);
			}


		}
		res_1.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.soul_num_.ToString ();
		res_2.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.soul_num_.ToString ();
		int interval = SecretCommodityCfgDataHelper.Instance.refresh_interval_;
		// Remaining seconds = last update time + refresh interval − current server time. For
		// example, 1000 + 3600 − 2000 = 2600, which UpdateFlush shows as 00:43:20.
		_flush_time = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_ + interval - GetServerTime ();
		cost.text = SecretCommodityCfgDataHelper.Instance.consume_refresh_rule_.ingot_.ToString ();
		flush_item_num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(SecretCommodityCfgDataHelper.Instance.refresh_card_class_id_).ToString ();

		ItemCfgDataHelper item_data1 = ItemCfgHelper.Instance.Get (GlobalConstCfgHelper.Instance.soul_item_id_);
		if(null != item_data1)
		{
			string path = iconPath + item_data1.data.icon_id_;
			path += ".png";
			UIManager.Window<MysteryShopWindow>().RequestLoad (path, res_icon);
		}


		ItemCfgDataHelper item_data2 = ItemCfgHelper.Instance.Get (SecretCommodityCfgDataHelper.Instance.refresh_card_class_id_);

		if(null != item_data2)
		{
			string path = iconPath + item_data2.data.icon_id_;
			path += ".png";
			UIManager.Window<MysteryShopWindow>().RequestLoad (path, flush_item);
		}

		// With at least one refresh card in the bag, a refresh costs one card and the card's icon
		// is shown. Otherwise it costs the ingot amount from consume_refresh_rule_, and the gold
		// widget is shown instead.
		if (DataProvider.SceneObjProvider.GetRealLocalPlayer ().GetItemCount (SecretCommodityCfgDataHelper.Instance.refresh_card_class_id_) >= 1) 
		{
			ItemCfgDataHelper item_data = ItemCfgHelper.Instance.Get (SecretCommodityCfgDataHelper.Instance.refresh_card_class_id_);

			if((null!=item_data))
			{
				string path = iconPath + item_data.data.icon_id_;
				path += ".png";
				UIManager.Window<MysteryShopWindow>().RequestLoad (path, flush_item_obj.GetComponent<UITexture>());
			}


			flush_item_obj.SetActive(true);
			gold_flush_obj.SetActive(false);
			cost_num.text = "1";
			cost.text = "1";
		}
		else
		{
			flush_item_obj.SetActive(false);
			gold_flush_obj.SetActive(true);
			cost.text = SecretCommodityCfgDataHelper.Instance.consume_refresh_rule_.ingot_.ToString();
			cost_num.text = SecretCommodityCfgDataHelper.Instance.consume_refresh_rule_.ingot_.ToString();
		}

		UIManager.Window<MysteryShopWindow>().BeginLoad();
	}


	/// <summary>
	/// Estimates server time as the login time plus the seconds elapsed since the local login was
	/// recorded. Convert.ToInt64 rounds the float difference to the nearest whole second: 125.6 −
	/// 20.0 = 105.6 gives login time + 106.
	/// </summary>
	long GetServerTime()
	{
		LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
		
		return player.GetLoginTime()+System.Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
	}

	/// <summary>
	/// Time only advances across calls, because the method sums Time.deltaTime. Once a full second
	/// has built up, it shows the current value and then decrements it, so the label runs one step
	/// behind _flush_time. Any fraction beyond one second is dropped when _elpase is reset.
	/// </summary>
	public void UpdateFlush ()
	{
		_elpase += Time.deltaTime;
		if (_elpase >= 1.0f) 
		{
			cd.text = ConvertTimeFormatCustom(_flush_time);
			_flush_time --;
			// The event is raised again on every later tick while _flush_time stays at or below
			// zero. If RefreshData has not run, _flush_time starts at 0 and the first tick already
			// raises it.
			if(_flush_time <= 0)
			{
				UiEventsDispatcher.Instance.RaiseEvent (UiEventTypes.MYSTERY_ENTER_SHOP,DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_);
			}
			_elpase = 0;
		}
	}
	void OnFlushShop (UIEventDispatcher sender)
	{
		UiEventsDispatcher.Instance.RaiseEvent (UiEventTypes.MYSTERY_FLUSH_SHOP,new object[]{});
	}

	void OnBuyItem (UIEventDispatcher sender, GameObject obj)
	{
		MysteryShopCell cell = (obj.GetComponent<MysteryShopCell> ());
		// The cell's _index, set in RefreshData, is narrowed to sbyte for the event payload and
		// sent together with the cell's class id.
		UiEventsDispatcher.Instance.RaiseEvent (UiEventTypes.MYSTERY_BUY_ITEM,new object[]{(sbyte)cell._index,cell._class_id});
	}


	/// <summary>
	/// Splits a count of seconds into hours, minutes and seconds, each padded to at least two
	/// digits. Hours do not wrap at 24: 90061 gives 25:01:01. Zero or negative input gives
	/// 00:00:00.
	/// </summary>
	string ConvertTimeFormatCustom (long t)
	{
		if(t <= 0)
		{
			return "00:00:00";
		}
		string str = "";
		long hour = (t / 60 / 60);
		if(hour < 10)
		{
			str += "0" + hour.ToString();
		}
		else
		{
			str += hour.ToString();
		}
		str += ":";
		long min = ((t%(60*60))/60);
		if(min < 10)
		{
			str += "0" + min.ToString();
		}
		else
		{
			str += min.ToString();
		}
		str += ":";
		long sec = ((t%(60*60))%60);
		if(sec < 10)
		{
			str += "0" + sec.ToString();
		}
		else
		{
			str += sec.ToString();
		}

		return str;
	}
}
