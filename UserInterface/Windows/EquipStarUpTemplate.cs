/*
 * Drives the star-up panel for one equipment item. RefreshData reads quality, grade and strengthen
 * level and loads the star-up config for the current grade into starup_cfg. It then fills the cost
 * strings, the before/after preview and the button state. FilterData builds the candidate
 * materials that FillData gives to the list view; SelectItem and ClearExpendEquip edit the chosen
 * materials in expenddata, and UpdateExpendEquip redraws the material slots from that list. The
 * icon objects arrive through StarUpEquipEnd and OnDuplicateEnd, and the list handlers through
 * ChangeState; all of these must come before RefreshData. OnStarUp checks the materials and raises
 * the star-up request.
 */
namespace UserInterface.Windows
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using GameCommon;
    using GameCommon.Serialize;
    using CoreSystem;
    using CoreSystem.Basis;
    using GameObj;
    using GameObj.Assistant;
    using GameObj.Configs;
    using UserInterface.Data;
    using UserInterface.Events;

    /// <summary>
    /// 装备升星
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/EquipStarUpTemplate")]
    public class EquipStarUpTemplate : UIDataSource
    {
        #region 数据项
        /// <summary>
        /// 装备星级
        /// </summary>
        [SerializeField]
        List<GameObject> starRoot = null;
        /// <summary>
        /// 错误文字提示
        /// </summary>
        [SerializeField]
        UILabel errorText = null;
        /// <summary>
        /// 装备列表
        /// </summary>
        [SerializeField]
        UIListView equipListView = null;
        /// <summary>
        /// 装备列表根节点
        /// </summary>
        [SerializeField]
        GameObject equipListRoot = null;
        /// <summary>
        /// 升星后加成属性值
        /// </summary>
        [SerializeField]
        protected List<UILabel> afterAddVaule = null;
        /// <summary>
        /// 升星前加成属性值
        /// </summary>
        [SerializeField]
        protected List<UILabel> beforeAddVaule = null;
        /// <summary>
        /// 升星前加成属性节点
        /// </summary>
        [SerializeField]
        protected List<GameObject> addVauleText = null;
        /// <summary>
        /// Name labels for the material slots, indexed in step with expendEquipIcon and iconMask.
        /// The matching star rows are starRoot from index 2 onward, because 0 and 1 hold the
        /// before/after preview.
        /// </summary>
        [SerializeField]
        protected List<UILabel> expendName = null;
        /// <summary>
        /// Holds the before/after star and attribute preview. It is hidden when the item is already
        /// at its max star.
        /// </summary>
        [SerializeField]
        protected GameObject previewRoot = null;
        /// <summary>
        /// Played forward by PlayEffect.
        /// </summary>
        [SerializeField]
        protected UIPlayTween effectObject = null;
        /// <summary>
        /// Overlay for each slot. It is shown only on a required slot that is still empty and shows
        /// a placeholder icon.
        /// </summary>
        [SerializeField]
        List<GameObject> iconMask = new List<GameObject>();

        /// <summary>
        /// Quality colour plus name, with " + N" for a nonzero strengthen level, built the same way
        /// as in the info panel.
        /// </summary>
        [SerializeField] [HideInInspector] protected string equipName = string.Empty;
        /// <summary>
        /// Sprite name for the quality badge: the fixed prefix plus the quality number.
        /// </summary>
        [SerializeField] [HideInInspector] protected string equipQuality = string.Empty;
        /// <summary>
        /// Base attribute value at the next grade, followed by the gain in brackets.
        /// </summary>
        [SerializeField] [HideInInspector] protected string afterAttr = string.Empty;
        /// <summary>
        /// 装备属性
        /// </summary>
        [SerializeField] [HideInInspector] protected string beforeAttr = string.Empty;
        /// <summary>
        /// Required count over owned count of the star-up item, prefixed with the "insufficient"
        /// colour when the player owns too few.
        /// </summary>
        [SerializeField] [HideInInspector] protected string expenditem = string.Empty;
        /// <summary>
        /// Silver cost, prefixed with the "insufficient" colour when it is more than the player's
        /// silver.
        /// </summary>
        [SerializeField] [HideInInspector] protected string costmoney = string.Empty;
        /// <summary>
        /// White when the action is allowed, gray otherwise. isTrigger is set from the same
        /// decision.
        /// </summary>
        [SerializeField] [HideInInspector] protected Color btnColor = Color.white;
        [SerializeField] [HideInInspector] protected bool isTrigger = true;
        #endregion

        #region 指针
        /// <summary>
        /// 可用装备列表
        /// </summary>
        List<ItemDataBase> equipList = new List<ItemDataBase>();
        /// <summary>
        /// 消费装备图标列表
        /// </summary>
        List<UIGridItem> expendEquipIcon = new List<UIGridItem>();
        /// <summary>
        /// 装备图标
        /// </summary>
        UIGridItem equipIcon = null;
        /// <summary>
        /// 强化装备
        /// </summary>
        ItemDataBase equipdata = null;
        /// <summary>
        /// Materials the player has chosen, in slot order. SelectItem keeps the count at or below
        /// starup_cfg.expend_equip_num.
        /// </summary>
        List<ItemDataBase> expenddata = new List<ItemDataBase>();
        /// <summary>
        /// Config for the item's current grade. It is loaded in RefreshData and read by SelectItem,
        /// UpdateExpendEquip and OnStarUp, so those need RefreshData to have run.
        /// </summary>
        EquipStarUpData starup_cfg = null;
        #endregion

        #region 方法
        /// <summary>
        /// 改变状态
        /// </summary>
        public void ChangeState(bool flag)
        {
            // Handlers are added on show and removed on hide. Calls should alternate true and
            // false, because each true adds the handlers once more.
            gameObject.SetActive(flag);
            if (flag)
            {
                equipListView.dataBinder += FillData;
                equipListView.selectItemEvent += SelectItem;
            }
            else
            {
                equipListView.dataBinder -= FillData;
                equipListView.selectItemEvent -= SelectItem;
            }
        }

        public void Init()
        {
        }

        /// <summary>
        /// Drops only the chosen materials. The slots are redrawn on the next RefreshData or
        /// UpdateExpendEquip.
        /// </summary>
        public void ClearData()
        {
            expenddata.Clear();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void RefreshData(ItemDataBase itemdata)
        {
            // Stored before the config check, so the later handlers see this item even when its
            // config is missing.
            equipdata = itemdata;
            ItemCfgDataHelper item_cfg_data = ItemCfgHelper.Instance.Get(equipdata.class_id_);
            if (null == item_cfg_data)
                return;

            bool isEnough = true;

            // 可升星
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality, equipdata);
            short star = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.grade, equipdata);
            short strengthen_lv = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.strength_lv, equipdata);
            // The config is keyed by the current grade. The next grade's config is looked up on
            // its own for the "after" bonus.
            starup_cfg = EquipStarUpCfgHelper.Instance.Get(star);

            // The max star depends on quality. At or above it, the else branch below replaces the
            // preview with an error.
            int star_limit_lv = CalcFunctionHelper.Instance.GetMaxStar(quality);
            // icon
            equipIcon.ShowItemInfo(equipdata, (int)CalcFunctionHelper.ItemAttr.icon);
            // 品质
            equipQuality = "T_UI_Text_3" + quality;
            // 装备名称
            if (strengthen_lv != 0)
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + item_cfg_data.data.name_ + " + " + strengthen_lv;
            else
                equipName = ColorCfgHelper.Instance.GetQualityColor(quality) + item_cfg_data.data.name_;
            costmoney = starup_cfg.expend_money.ToString();
            // 消费金币不足
            if ((starup_cfg.expend_money) > DataProvider.LocalFullPlayerData.silver_money_)
            {
                costmoney = ColorCfgHelper.Instance.Get("条件不足") + starup_cfg.expend_money.ToString();
                isEnough = false;
            }
            // 升星消耗楽谱
            int item_count = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(GlobalConstCfgHelper.Instance.star_up_item_id_);
            expenditem = string.Empty;
            // When the player owns too few star-up items, the ratio text is prefixed with the
            // "insufficient" colour.
            if (item_count < starup_cfg.expend_item_num)
            {
                expenditem = ColorCfgHelper.Instance.Get("条件不足");
                isEnough = true;
            }

            // Format is required/owned; needing 3 with 1 owned gives "3/1".
            expenditem += string.Format("{0}/{1}", starup_cfg.expend_item_num, item_count);
            if (star < star_limit_lv)
            {
                // 升星预览
                equipListRoot.SetActive(true);
                previewRoot.SetActive(true);
                // Current grade goes in the first row and grade + 1 in the second, both drawn
                // against the same star limit.
                EquipGrowUpWindow.ShowStar(starRoot[0].gameObject, star, star_limit_lv);
                EquipGrowUpWindow.ShowStar(starRoot[1].gameObject, star + 1, star_limit_lv);
                // 成长属性
                string attr = "";
                // Rows past the item's rate attribute count are hidden. A row with a nonzero
                // attribute shows the current grade's config bonus and the next grade's, each
                // divided by 100 as a percent, so 500 shows as 5%.
                for (int i = 0; i < addVauleText.Count; ++i)
                {
                    if (i < equipdata.rate_attrs_.Count)
                    {
                        if (equipdata.rate_attrs_[i].val_ != 0)
                        {
                            addVauleText[i].SetActive(true);
                            attr = Localization.Get("PlayProperyName" + equipdata.rate_attrs_[i].attr_type_);
                            beforeAddVaule[i].text = attr + "   " + starup_cfg.add_exter_attr / 100 + "%";

                            EquipStarUpData starup_attr = EquipStarUpCfgHelper.Instance.Get((short)(star + 1));
                            afterAddVaule[i].text = starup_attr.add_exter_attr / 100 + "%";
                        }
                    }
                    else
                    {
                        addVauleText[i].SetActive(false);
                    }
                }

                // The first nonzero base attribute names the row. Its values come from
                // EquipAttrValue at this grade and the next, so 120 and 150 give "150 (30)".
                for (int i = 0; i < itemdata.attrs_.Count; ++i)
                {
                    if (itemdata.attrs_[i].val_ != 0)
                    {
                        attr = Localization.Get("PlayProperyName" + itemdata.attrs_[i].attr_type_);
                        int attr_value = CalcFunctionHelper.Instance.EquipAttrValue(quality, star, strengthen_lv, equipdata.class_id_);
                        int attr_next_value = CalcFunctionHelper.Instance.EquipAttrValue(quality, star + 1, strengthen_lv, equipdata.class_id_);
                        beforeAttr = attr + "   " + attr_value;
                        afterAttr = attr_next_value + " (" + (attr_next_value - attr_value) + ")";
                        break;
                    }
                }
                // Rebuilds the candidate list. When the grade needs no material equipment, the
                // list is hidden and an error text is shown.
                FilterData();
                if (starup_cfg.expend_equip_num == 0)
                {
                    errorText.gameObject.SetActive(true);
                    errorText.text = Localization.Get("Equip_GrowUp_Error_Text_2");
                    equipListRoot.SetActive(false);
                }
                else
                {
                    errorText.gameObject.SetActive(false);
                }
            }
            else
            {
                // At max star the action is disabled and both the preview and the material list
                // are hidden.
                isEnough = false;
                errorText.gameObject.SetActive(true);
                errorText.text = Localization.Get("Equip_GrowUp_Error_Text_1");
                equipListRoot.SetActive(false);
                previewRoot.SetActive(false);
            }

            // The slot redraw runs in both branches, so the slots are cleared or filled for the
            // new state before the binders refresh.
            UpdateExpendEquip();
            if (isEnough == true) btnColor = Color.white;
            else btnColor = Color.gray;
            isTrigger = isEnough;
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        public void PlayEffect()
        {
            // Plays the star-up tween forward.
            effectObject.Play(true);
        }

        #endregion

        #region 事件
        /// <summary>
        ///  装备拖拽结束事件 
        /// </summary>
        /// <param name="items"></param>
        void StarUpEquipEnd(UnityEngine.Object[] items)
        {
            if (items == null) return;

            UIWindow window = UIManager.Window<EquipGrowUpWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject obj = items[i] as GameObject;
                if (obj == null) continue;
                UIGridItem item = obj.GetComponent<UIGridItem>();
                if (item == null) continue;
                // Each valid object gets its array index as its slot. The last valid one becomes
                // equipIcon, and clicking it opens the backpack.
                item.Solt = i;
                item.onClickEvent += SelectEquipIcon;
                item.SetWindow(window);
                equipIcon = item;
            }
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
                item.SetWindow(window);
                item.onClickEvent += ClearExpendEquip;
                // Slots are numbered from the count already held, so objects from repeated calls
                // are appended after the earlier ones. Clicking a slot routes to ClearExpendEquip.
                item.Solt = expendEquipIcon.Count;
                item.ShowNum(false);
                expendEquipIcon.Add(item);
            }
        }

        /// <summary>
        /// 过滤数据
        /// </summary>
        void FilterData()
        {
            // Cleared first, so a grade that needs no material equipment leaves the list empty.
            equipList.Clear();
            if (null != starup_cfg && starup_cfg.expend_equip_num != 0)
            {
                // 默认品质
                EquipCfgData equip_data = EquipCfgHelper.Instance.Get(equipdata.class_id_);
                // The required quality is the larger of the item's default quality and the
                // config's material quality; default 2 with config 3 gives 3.
                short equip_default_quallity = equip_data.default_quality_;
                if (equip_default_quallity < starup_cfg.expend_equip_quality)
                    equip_default_quallity = starup_cfg.expend_equip_quality;

                // The bag keeps all its items, equipment too, in one map. The item itself is
                // excluded by guid, so it cannot consume itself.
                Map<long, ItemDataBase>.Enumerator iter = DataProvider.LocalFullPlayerData.bag_data_.items_.GetEnumerator();
                while (iter.MoveNext())
                {
                    // A candidate must share the item's class id and have exactly the required
                    // quality.
                    if (iter.Current.Value.class_id_ == equipdata.class_id_)
                    {
                        if (iter.Current.Value.guid_ != equipdata.guid_)
                        {
                            // true quality
                            short quality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality, iter.Current.Value);
                            if (equip_default_quallity == quality)    // 升星
                            {
                                equipList.Add(iter.Current.Value);
                            }
                        }
                    }
                }
            }
            // Asks for one more row than there are candidates; FillData draws that extra row as an
            // empty entry.
            equipListView.Refresh(0, equipList.Count + 1);
        }

        /// <summary>
        /// 清除消费的装备
        /// </summary>
        /// <param name="index"></param>
        void ClearExpendEquip(int index)
        {
            // An index past the chosen list is ignored. Otherwise the later materials move down
            // one slot before the redraw.
            if (index < expenddata.Count)
                expenddata.RemoveAt(index);
            UpdateExpendEquip();
        }

        /// <summary>
        /// 选择装备图标
        /// </summary>
        /// <param name="index"></param>
        void SelectEquipIcon(int index)
        {
            // Opens the backpack window, then clears UIManager's rollback history.
            UIManager.Show<BackPackWindow>(false);
            UIManager.ClearRollback();
        }

        /// <summary>
        /// 选择条目
        /// </summary>
        /// <param name="gameobj"></param>
        /// <param name="index"></param>
        void SelectItem(GameObject gameobj, int index)
        {
            // Empty rows carry no EquipData, so tapping them does nothing.
            ExpendEquipTemplate lock_item = gameobj.GetComponent<ExpendEquipTemplate>();
            if (lock_item.EquipData == null)
                return;
            int lock_index = -1;
            int max_expend_equip = starup_cfg.expend_equip_num;
            // 判断是否已经选择该装备
            for (int i = 0; i < expenddata.Count; ++i)
            {
                // Chosen materials are matched by reference here, while FillData marks them by
                // guid. Tapping an item already chosen removes it.
                if (expenddata[i] == lock_item.EquipData)
                {
                    lock_index = i;
                }
            }
            if (lock_index != -1)           // 之前已经选择过改装备则移除掉
            {
                expenddata.RemoveAt(lock_index);
            }
            else
            {
                if (expenddata.Count < max_expend_equip)    // 没有选择过该装备
                {
                    expenddata.Add(lock_item.EquipData);
                }
                else                       // 已经选择过最大值
                {
                    // When the list is full, the new pick replaces the last slot. With a limit of
                    // 2 and A, B chosen, picking C gives A, C.
                    expenddata[expenddata.Count - 1] = lock_item.EquipData;
                }
            }

            UpdateExpendEquip();
            // The slot redraw has already refreshed the list view and binders; this refresh then
            // pushes the same fields once more.
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <returns>返回列表更新刷新.</returns>
        bool FillData(UIListView listview, GameObject obj, int index)
        {
            ExpendEquipTemplate template = obj.GetComponent<ExpendEquipTemplate>();
            // Rows past the candidate list get an empty entry. isLock marks a candidate whose guid
            // is among the chosen materials.
            if (index < equipList.Count)
            {
                bool isLock = false;
                for (int i = 0; i < expenddata.Count; ++i)
                {
                    if (equipList[index].guid_ == expenddata[i].guid_)
                    {
                        isLock = true;
                    }
                }
                template.SetEquipInfo(equipList[index], isLock);
            }
            else
            {
                template.SetEquipInfo(null, false);
            }
            // Always reports the row as filled.
            return true;
        }

        /// <summary>
        /// 更新消费装备
        /// </summary>
        void UpdateExpendEquip()
        {
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality, equipdata);
            short grade = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.grade, equipdata);
            int max_star = CalcFunctionHelper.Instance.GetMaxStar(quality);
            for (int i = 0; i < expendEquipIcon.Count; ++i)
            {
                // A slot is active only when it is within the required count and the item is below
                // max star. Other slots are cleared, masked and left without a star row.
                if ((i < starup_cfg.expend_equip_num) && (grade < max_star))
                {
                    if (i < expenddata.Count)
                    {
                        short expenquality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality, expenddata[i]);
                        short expengrade = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.grade, expenddata[i]);
                        short expenstrengthenlv = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.strength_lv, expenddata[i]);
                        int expenmax_star = CalcFunctionHelper.Instance.GetMaxStar(expenquality);
                        ItemCfgDataHelper item_cfg_data = ItemCfgHelper.Instance.Get(expenddata[i].class_id_);
                        if (expenstrengthenlv != 0)
                            expendName[i].text = ColorCfgHelper.Instance.GetQualityColor(expenquality) + item_cfg_data.data.name_ + " + " + expenstrengthenlv;
                        else
                            expendName[i].text = ColorCfgHelper.Instance.GetQualityColor(expenquality) + item_cfg_data.data.name_;
                        // starRoot is offset by 2 because indices 0 and 1 are the preview rows.
                        EquipGrowUpWindow.ShowStar(starRoot[i + 2].gameObject, expengrade, expenmax_star);

                        expendEquipIcon[i].ShowItemInfo(expenddata[i], (int)CalcFunctionHelper.ItemAttr.icon);
                        iconMask[i].SetActive(false);
                    }
                    else
                    {
                        // A required slot that is still unfilled shows a placeholder of the same
                        // class, at the quality from GetShowEquipIconQuality, under iconMask.
                        expendName[i].text = string.Empty;
                        EquipGrowUpWindow.ShowStar(starRoot[i + 2].gameObject, 0, 0);
                        sbyte expendquality = GetShowEquipIconQuality(equipdata);
                        ItemDataBase item = ItemFactory.CreateEquip(equipdata.class_id_, expendquality);
                        expendEquipIcon[i].ShowItemInfo(item, (int)CalcFunctionHelper.ItemAttr.icon);
                        iconMask[i].SetActive(true);
                        ItemCfgDataHelper item_cfg_data = ItemCfgHelper.Instance.Get(item.class_id_);
                        expendName[i].text = ColorCfgHelper.Instance.GetQualityColor(expendquality) + item_cfg_data.data.name_;
                    }
                    expendEquipIcon[i].ShowMask(false);
                }
                else
                {
                    expendEquipIcon[i].ShowItemInfo(null as ItemDataBase, (int)CalcFunctionHelper.ItemAttr.icon);
                    expendEquipIcon[i].ShowMask(true);
                    expendName[i].text = string.Empty;
                    EquipGrowUpWindow.ShowStar(starRoot[i + 2].gameObject, 0, 0);
                    iconMask[i].SetActive(false);
                }
            }
            // Redraws the list so the lock marks follow the current choices.
            equipListView.Refresh();
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }
        #endregion

        #region 事件转发
        /// <summary>
        /// 升星
        /// </summary>
        /// <param name="gameobj"></param>
        void OnStarUp(UIEventDispatcher gameobj)
        {
            int item_count = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(GlobalConstCfgHelper.Instance.star_up_item_id_);
            // When the player is short of star-up items, a shop price query for that item is
            // raised instead of the star-up request.
            if (item_count < starup_cfg.expend_item_num)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.QUERY_SHOP_ITEM_PRICE,
    (sbyte)ShopType.ST_NORMAL, GlobalConstCfgHelper.Instance.star_up_item_id_);

                return;
            }
            // With too few materials, only a floating tip is shown and nothing is sent.
            if (expenddata.Count < starup_cfg.expend_equip_num)
            {
                FlyTipsWindow.PushFlyTips("请选择升星材料");
                return;
            }

            // Material guids are sent in selection order, along with the item's guid and owner
            // guid.
            VarParamList expenditem = new VarParamList();
            for (int i = 0; i < expenddata.Count; ++i)
            {
                expenditem.Add(expenddata[i].guid_);
            }

            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EQUIP_STARUP, equipdata.guid_, equipdata.owner_guid_, expenditem);
        }

        /// <summary>
        /// 获取装备显示品质
        /// </summary>
        /// <param name="equip"></param>
        /// <returns></returns>
        sbyte GetShowEquipIconQuality(ItemDataBase equip)
        {
            short grade = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.grade, equip);
            EquipCfgData equip_data = EquipCfgHelper.Instance.Get(equip.class_id_);
            EquipStarUpData cfg = EquipStarUpCfgHelper.Instance.Get(grade);
            sbyte defaultQuality = equip_data.default_quality_;
            sbyte quallityNeed = cfg.expend_equip_quality;
            sbyte show;
            // Uses the same "larger of the two" rule as FilterData, so the placeholder shows the
            // quality a valid material must have; default 2 with config 4 gives 4.
            if (defaultQuality > quallityNeed)
                show = defaultQuality;
            else
                show = quallityNeed;
            return show;
        }

        #endregion
    }
}
