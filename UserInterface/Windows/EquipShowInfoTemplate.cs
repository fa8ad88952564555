/*
 * Fills a read-only equipment info panel from one item. RefreshData looks up the item's config and
 * gets quality, star grade and strengthen level from CalcFunctionHelper. It writes the results
 * into hidden serialized string fields, which RefreshDataBinders then pushes to the bound widgets.
 * OnDuplicateEnd receives the duplicated icon objects, makes their click open the backpack, and
 * keeps one as showEquipIcon; RefreshData draws into that icon, so OnDuplicateEnd must run first.
 * The owner line comes from searching the local player's servant bag for the item's owner guid.
 */
namespace UserInterface.Windows
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using GameObj;
    using GameObj.Configs;
    using GameCommon;
    using GameObj.Assistant;
    using UserInterface.Data;
    using CoreSystem;

    /// <summary>
    /// 装备展示属性.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/EquipShowInfoTemplate")]
    public class EquipShowInfoTemplate : UIDataSource
    {
        #region 数据项
        /// <summary>
        /// 装备星级
        /// </summary>
        [SerializeField]
        GameObject starRoot;
        /// <summary>
        /// 装备位置
        /// </summary>
        [SerializeField]
        UISprite equipPos;
        /// <summary>
        /// 装备品质
        /// </summary>
        [SerializeField]
        UISprite equipQuality;
        /// <summary>
        /// 拥有者名称
        /// </summary>
        [SerializeField] protected GameObject equiperNameRoot;
        /// <summary>
        /// Quality colour prefix plus the config name, with " + N" appended only when the
        /// strengthen level N is nonzero.
        /// </summary>
        [SerializeField] [HideInInspector] protected string equipName = string.Empty;
        /// <summary>
        /// 装备属性
        /// </summary>
        [HideInInspector]
        [SerializeField] protected string equipProperty = string.Empty;
        /// <summary>
        /// Localized name of the attribute whose value is in equipProperty; the key is
        /// "PlayProperyName" followed by the attribute type number.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected string equipPropertyType = string.Empty;
        /// <summary>
        /// Holds every nonzero rate attribute. It is reset to empty on each refresh, so entries
        /// never pile up across items.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected string equipAttachProperty = string.Empty;
        /// <summary>
        /// 装备初始值
        /// </summary>
        [HideInInspector]
        [SerializeField] protected string equipBeginVaule = string.Empty;
        /// <summary>
        /// 装备成长值
        /// </summary>
        [HideInInspector]
        [SerializeField] protected string equipGrowUpVaule = string.Empty;
        /// <summary>
        /// 装备描述
        /// </summary>
        [SerializeField] [HideInInspector]
        protected string equipDesc = string.Empty;
        /// <summary>
        /// Written only when a servant owning the item is found. When none is found the text is
        /// left as it was, but equiperNameRoot is hidden.
        /// </summary>
        [SerializeField] [HideInInspector]
        protected string equipOwner = string.Empty;
        [HideInInspector]
        [SerializeField] protected string equipFightPoint = string.Empty;
        #endregion

        #region 指针
        /// <summary>
        /// 装备图标
        /// </summary>
        UIGridItem showEquipIcon = null;
        #endregion

        #region 方法
        /// <summary>
        /// 更新数据
        /// </summary>
        public void RefreshData(ItemDataBase itemdata)
        {
            // An item with no config entry returns here, before any field changes or any binder
            // refresh.
            ItemCfgDataHelper item_cfg_data = ItemCfgHelper.Instance.Get(itemdata.class_id_);
            if (null == item_cfg_data)
                return;

            // 品质
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality, itemdata);
            // Grade is the star count for the star row, and strength level is the name suffix.
            short star = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.grade, itemdata);
            short strengthen_lv = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.strength_lv, itemdata);

            // 装备名称
            if (strengthen_lv != 0)
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + item_cfg_data.data.name_ + " + " + strengthen_lv;
            else
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + item_cfg_data.data.name_;
            // 基础属性
            sbyte attr_type = 0;
            // Only the first nonzero base attribute is shown. Its type is kept for the initial and
            // growth value lookups. If every value is zero, attr_type stays 0 and the two property
            // strings keep their earlier values.
            for (int i = 0; i < itemdata.attrs_.Count; ++i)
            {
                if (itemdata.attrs_[i].val_ != 0)
                {
                    equipProperty = "+" + itemdata.attrs_[i].val_;
                    equipPropertyType = Localization.Get("PlayProperyName" + itemdata.attrs_[i].attr_type_);
                    attr_type = itemdata.attrs_[i].attr_type_;
                    break;
                }
            }
            equipAttachProperty = string.Empty;
            for (int i = 0; i < itemdata.rate_attrs_.Count; ++i)
            {
                if (itemdata.rate_attrs_[i].val_ != 0)
                {
                    // Each nonzero rate attribute appends "Name+N%   ". The stored value is
                    // divided by 100 first, so 1500 is shown as 15%.
                    equipAttachProperty += Localization.Get("PlayProperyName" + itemdata.rate_attrs_[i].attr_type_) + "+" + (itemdata.rate_attrs_[i].val_ / 100).ToString() + "%   ";
                }
            }
            // 初始值
            equipBeginVaule = CalcFunctionHelper.Instance.EquipBaseAttr(quality, itemdata.class_id_, attr_type).ToString();
            // 成长值
            equipGrowUpVaule = string.Format("{0:f2}", CalcFunctionHelper.Instance.EquipStrengthenUpAttr(quality, itemdata.class_id_, attr_type));
            // 装备描述
            equipDesc = item_cfg_data.data.tips_;

            bool flag_have_equiper = false;
            // The servant bag keeps its servants by guid.
            List<ServantItemData> servant_list = new List<ServantItemData>(DataProvider.LocalFullPlayerData.servant_bag_data_.items_.Values);
            // The first servant whose guid equals the item's owner guid supplies the owner name,
            // found through that servant's class config.
            for (int i = 0; i < servant_list.Count; ++i)
            {
                if (itemdata.owner_guid_ == servant_list[i].guid_)
                {
                    ServantAttrCfg servant_attr = ServantCfgHelper.Instance.GetAttrCfg(servant_list[i].class_id_);
                    equipOwner = Localization.Get("EquipOwner") + servant_attr.name_;
                    flag_have_equiper = true;
                    break;
                }
            }
            // The owner row is shown only when a match was found. After this, the star cap passed
            // to ShowStar is the blue limit for quality 2, the purple limit for quality 3, and 0
            // for any other quality.
            if (flag_have_equiper == true)
                equiperNameRoot.SetActive(true);
            else equiperNameRoot.SetActive(false);
            // 星级增加
            if (quality == 2)
                EquipGrowUpWindow.ShowStar(starRoot, star, (int)GlobalConstCfgHelper.Instance.upstar_limit_blue);
            else if (quality == 3)
                EquipGrowUpWindow.ShowStar(starRoot, star, (int)GlobalConstCfgHelper.Instance.upstar_limit_purple);
            else EquipGrowUpWindow.ShowStar(starRoot, star, 0);
            // 装备品质
            equipQuality.spriteName = "T_UI_Text_3" + quality;

            // Sprite names are a fixed prefix plus a number. Quality 3 gives "T_UI_Text_33" for
            // the quality badge, and the position sprite appends the config's equip_pos_.
            equipPos.spriteName = "T_UI_Text_4" + item_cfg_data.equipData.equip_pos_.ToString();

            // Needs showEquipIcon to be set by OnDuplicateEnd. The binder refresh comes last so
            // every field written above is pushed at once.
            showEquipIcon.ShowItemInfo(itemdata, (int)CalcFunctionHelper.ItemAttr.icon);
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// 拖拽图标对象结束事件
        /// </summary>
        /// <param name="items"></param>
        void OnDuplicateEnd(UnityEngine.Object[] items)
        {
            if (items == null) return;

            UIWindow window = UIManager.Window<EquipGrowUpWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject obj = items[i] as GameObject;
                if (obj == null) continue;
                UIGridItem item = obj.GetComponent<UIGridItem>();
                if (item == null) continue;
                // Each valid object gets its array index as its slot. If several arrive, the last
                // valid one becomes showEquipIcon.
                item.Solt = i;
                item.onClickEvent += SelectEquipIcon;
                item.SetWindow(window);
                showEquipIcon = item;
            }
        }

        /// <summary>
        /// 选择装备图标
        /// </summary>
        /// <param name="index"></param>
        void SelectEquipIcon(int index)
        {
            // Clicking the icon opens the backpack window, then clears UIManager's rollback
            // history.
            UIManager.Show<BackPackWindow>(false);
            UIManager.ClearRollback();
        }
        #endregion
    }
}
