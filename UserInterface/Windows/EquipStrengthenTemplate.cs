/*
 * Drives the equipment strengthen panel. RefreshData works out the silver cost of raising the
 * strengthen level by one and compares it with the player's silver. It also fills the before/after
 * strings and the button state, which RefreshDataBinders then pushes to the widgets. The level cap
 * comes from the player's level row in LevelExpCfgHelper; at or above the cap only the error text
 * is shown. OnStrengthen raises the request using the item stored by the last RefreshData, and
 * PlayEffect uses the sound that Init fetched.
 */
namespace UserInterface.Windows
{
    using System;
    using UnityEngine;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using UserInterface.Events;
    using GameObj;
    using GameObj.Configs;
    using GameCommon;
    using CoreSystem;
    using GameObj.Assistant;
    using UserInterface.Data;

    /// <summary>
    /// 装备强化.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/EquipStrengthenTemplate")]
    public class EquipStrengthenTemplate : UIDataSource
    {
        #region 数据项
        /// <summary>
        /// 强化预览根节点
        /// </summary>
        [SerializeField]
        GameObject strengthenPreviewRoot = null;
        /// <summary>
        /// Shown in place of the preview once the strengthen level has reached the cap.
        /// </summary>
        [SerializeField]
        UILabel errorText = null;
        /// <summary>
        /// Started by sending it an OnClick message rather than calling Play.
        /// </summary>
        [SerializeField]
        UIPlayTween effectObject = null;
        /// <summary>
        /// Attribute value at the next strengthen level, with the current star and quality kept.
        /// </summary>
        [HideInInspector] [SerializeField] protected string afterProperty = string.Empty;
        [HideInInspector] [SerializeField] protected string beforProperty = string.Empty;
        [SerializeField] [HideInInspector] protected string afterLevel = string.Empty;
        /// <summary>
        /// Localized level label followed by the current strengthen level.
        /// </summary>
        [HideInInspector] [SerializeField] protected string beforLevel = string.Empty;
        [HideInInspector] [SerializeField] protected string costmoney = string.Empty;
        [SerializeField] [HideInInspector] protected Color btnColor = Color.white;
        [SerializeField] [HideInInspector] protected bool isTrigger = true;
        #endregion

        #region 指针
        /// <summary>
        /// May be null if the object has no UITouchSound; PlayEffect then plays only the tween.
        /// </summary>
        UITouchSound m_TouchSound = null;
        /// <summary>
        /// Set at the end of RefreshData, and only when a config was found. OnStrengthen reads its
        /// guids.
        /// </summary>
        ItemDataBase equipdata = null;
        #endregion

        #region 方法
        /// <summary>
        /// 改变状态
        /// </summary>
        public void ChangeState(bool flag)
        {
            gameObject.SetActive(flag);
        }

        public void Init()
        {
            m_TouchSound = gameObject.GetComponent<UITouchSound>();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void RefreshData(ItemDataBase itemdata)
        {
            ItemCfgDataHelper item_cfg_data = ItemCfgHelper.Instance.Get(itemdata.class_id_);
            if (null == item_cfg_data)
                return;
            FullPlayerInfo player = DataProvider.LocalFullPlayerData;
            bool isEnough = true;
            // 属性
            sbyte attr_type = -1;
            int attr_val = 0;
            // There is no break, so the last positive attribute wins. If none is positive, the
            // type stays -1 and the value stays 0.
            for (int i = 0; i < itemdata.attrs_.Count; ++i)
            {
                if (itemdata.attrs_[i].val_ > 0)
                {
                    attr_type = itemdata.attrs_[i].attr_type_;
                    attr_val = itemdata.attrs_[i].val_; 
                }
            }
            // 品质
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.quality, itemdata);
            int star = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.grade, itemdata);
            int strengthen_lv = CalcFunctionHelper.Instance.GetEquipExAttr(CalcFunctionHelper.EquipAttr.strength_lv, itemdata);
            // 强化预览
            double add_factor = item_cfg_data.equipData.add_quality_;
            double level_factor = CalcFunctionHelper.TurnQuality((sbyte)quality);
            double base_factor = CalcFunctionHelper.TurnQuality(2);
            // 消耗倍数
            double expend_factor = Math.Pow(2, (add_factor + level_factor - base_factor) / 0.2);
            // The row for the player's current level sets how far the item may be strengthened.
            LevelExpCfgData attr_cfg_data = LevelExpCfgHelper.Instance.data_[player.level_];
            if (strengthen_lv < attr_cfg_data.equip_strength_level_up_limit_)
            {
                // 强化前的属性
                beforProperty = Localization.Get("PlayProperyName" + attr_type) + "   " + attr_val;
                // 强化后的属性
                afterProperty = CalcFunctionHelper.Instance.EquipAttrValue(quality, star, strengthen_lv + 1, itemdata.class_id_).ToString();
                // 强化前等级
                beforLevel = Localization.Get("Role_Level") + "   " + strengthen_lv;
                // 强化后等级
                afterLevel = (strengthen_lv + 1).ToString();
                // 强化消耗
                int cost = (int)(item_cfg_data.equipData.strengthen_cost_ratio_ * Math.Pow(strengthen_lv + 1, 2) * expend_factor);
                costmoney = cost.ToString();

                if (cost > DataProvider.LocalFullPlayerData.silver_money_)
                    isEnough = false;
                strengthenPreviewRoot.SetActive(true);
                errorText.gameObject.SetActive(false);
            }
            else
            {
                strengthenPreviewRoot.SetActive(false);
                errorText.gameObject.SetActive(true);
                isEnough = false;
            }


            if (isEnough == true) btnColor = Color.white;
            else btnColor = Color.gray;
            isTrigger = isEnough;

            equipdata = itemdata;
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        public void PlayEffect()
        {
            // With DontRequireReceiver, a missing handler is not an error.
            effectObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);

            if (m_TouchSound != null)
            {
                m_TouchSound.Play();
            }
        }
        #endregion

        #region 事件转发
        /// <summary>
        /// 强化
        /// </summary>
        void OnStrengthen(UIEventDispatcher gameobj)
        {
            // Sends the item guid and owner guid from the last RefreshData, so RefreshData must
            // have run before the button is used.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EQUIP_STRENGTHEN, equipdata.guid_, equipdata.owner_guid_);
        }
        #endregion
    }
}
