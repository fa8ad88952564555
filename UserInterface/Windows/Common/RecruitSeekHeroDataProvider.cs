/*
 * Binds one row of the recruit list: for an active row it reads the servant class id at the same
 * index in RecruitSeekHeroWindow._class_ids, builds an item from that servant's fragment item
 * config and shows it with its name. It writes "X" followed by the count from the parallel _num
 * array.
 */
using UnityEngine;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;
using GameObj.Assistant;

namespace UserInterface.Windows.Common
{
public class RecruitSeekHeroDataProvider : UIListViewItem
{
	public UIGridItem _item = null;
	public UILabel itemNum = null;
    public override void Initialize(UIListView listView, GameObject go) 
	{
	}

    public override bool BindData(GameObject go, int index)
	{
        if (go.activeSelf)
		{
			ServantAttrCfg attr = ServantCfgHelper.Instance.GetAttrCfg (RecruitSeekHeroWindow._class_ids[index]);
			ItemCfgDataHelper data = ItemCfgHelper.Instance.Get(attr.fragment_item_id);

			_item.SetWindow (UIManager.Window<RecruitSeekHeroWindow>());
			ItemDataBase itemData = ItemFactory.CreateItem (data.data.class_id_, (int)data.data.quality_, 0);
			_item.ShowName (true);
			_item.ShowItemInfo (itemData,9);
			itemNum.text = "X" + RecruitSeekHeroWindow._num [index].ToString ();
		}
        
        // Inactive rows are left untouched but still report success.
        return true;
	}
}
}
