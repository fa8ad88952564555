/*
 * Builds the grade-up preview for one servant. RefreshData compares the covenant and silver costs
 * with what the player holds. It formats the current and next-grade growth values, sets the stars,
 * and picks which skill change to show. The results go into hidden serialized strings, and
 * RefreshDataBinders then pushes them to the bound labels. Any shortfall, or reaching max grade,
 * grays the promote button and clears isTrigger. servantIcon is set only by the OnDuplicateEnd
 * callback, so that callback must run before RefreshData. The icon click and promote click both
 * use the servant stored by the last RefreshData.
 */
namespace UserInterface.Windows
{
    using UnityEngine;
    using CoreSystem;
    using System.Collections.Generic;
    using GameCommon;
    using GameData;
    using GameObj;
    using GameObj.Assistant;
    using GameObj.Configs;
    using UserInterface.Events;
    using UserInterface.Basis;
    using UserInterface.Data;
    using UserInterface.Controls;

    /// <summary>
    /// 武将进阶界面
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/CreaturePromoteTemplate")]
    public class CreaturePromoteTemplate : UIDataSource
    {
        /// <summary>
        /// Index 1 shows the current grade's stars and index 0 the next grade's, so at least two
        /// roots are needed.
        /// </summary>
        [SerializeField]
        protected List<GameObject>          starListRoot = null;

        [SerializeField]
        protected GameObject                previewRoot = null;

        [SerializeField]
        protected GameObject                maxText = null;

        [SerializeField]
        protected UIPlayTween               effectObject = null;

        /// <summary>
        /// Holds the last valid item from OnDuplicateEnd. RefreshData dereferences it without a
        /// check.
        /// </summary>
        private UIGridItem                  servantIcon = null;
        //根据魂符消耗信息
        [SerializeField]
        [HideInInspector]
        protected string                    moneyNeedCount = string.Empty;

        /// <summary>
        /// Formatted as "x need/held". When the player holds too few, the need part is wrapped in
        /// the shortage color markup.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected string                    covenantHoldCount = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string                    moneyHoldCount = string.Empty;

        /// <summary>
        /// The before values use two decimals. The after values add an arrow and the increase in
        /// parentheses.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected string                    beforeAtkGrowUp = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string                    beforeDefGrowUp = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string                    beforeHpGrowUp = string.Empty;

        [HideInInspector]
        [SerializeField]
        protected string                    beforeHpRateGrowUp = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string                    beforeSkillPower = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string                    afterAtkGrowUp = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string                    afterDefGrowUp = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string                    afterHpGrowUp = string.Empty;

        [HideInInspector]
        [SerializeField]
        protected string                    afterHpRateGrowUp = string.Empty;

        [HideInInspector]
        [SerializeField]
        protected string                    afterSkillPower = string.Empty;

        /// <summary>
        /// btnColor and isTrigger are set together from the isEnough result at the end of
        /// RefreshData.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected Color                     btnColor = Color.white;

        [SerializeField]
        [HideInInspector]
        protected bool                      isTrigger = true;

        /// <summary>
        /// Stored by RefreshData and read by both click handlers, so clicks before the first
        /// refresh have no servant to use.
        /// </summary>
        private ServantItemData servantItemData = null;

        /// <summary>
        /// Slot 0 shows the current skill, slot 1 the upgraded skill, and slot 2 the ultimate
        /// skill, so three entries are needed.
        /// </summary>
        [SerializeField]
        private List<SkillIconInfo> skillIconGridItems = new List<SkillIconInfo>();

        /// <summary>
        /// Three mutually exclusive panels: 0 is the skill-upgrade view, 1 the ultimate-power view,
        /// and 2 the view shown when there is no skill change.
        /// </summary>
        [SerializeField]
        private List<GameObject> skillEffectType = new List<GameObject>();

        public void RefreshData(ServantItemData servantItemData)
        {
            // Hidden on every refresh; it is shown again only in the max-grade branch.
            maxText.SetActive(false);       //默认处理

            this.servantItemData = servantItemData;
            ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
            ServantMiscCfg servantMiscData = ServantCfgHelper.Instance.servant_misc_cfg_;

            //点击按钮颜色检测（立即进阶）
            bool isEnough = true;


            servantIcon.ShowServantInfo(servantItemData, 0);
            // Appends to the name that ShowServantInfo just wrote, so it must follow that call.
            servantIcon.NameLabel.text += "魂魄";
            servantIcon.NameLabel.gameObject.SetActive(true);
            //魂符相关检查
            CoreSystem.Basis.Map<short, int> convantBag = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
            int covenantNeedCount = 0;
            int covenantHoldingCount = 0;
            // A servant with no bag entry counts as holding zero covenants.
            if (convantBag.ContainsKey(servantItemData.class_id_))
            {
                covenantHoldingCount = convantBag[servantItemData.class_id_];
            }
            else
            {
                covenantHoldingCount = 0;
            }
            // The need is breakthrough_const_ raised to the grade, times expend_covenant_, plus
            // 0.5 before truncation, which rounds positive values. Example: const 1.5, grade 2,
            // expend 10 gives 2.25 × 10 = 22.5, and 22.5 + 0.5 truncates to 23.
            covenantNeedCount = (int)(System.Math.Pow(servantMiscData.breakthrough_const_, servantItemData.grade_) * servantAttrCfg.expend_covenant_ + 0.5);
            if (covenantHoldingCount < covenantNeedCount)
            {
                isEnough = false;
                covenantHoldCount = string.Format("x {0}{1}[-]/{2}", ColorCfgHelper.Instance.Get("条件不足"), covenantNeedCount, covenantHoldingCount);
            }
            else
            {
                covenantHoldCount = string.Format("x {0}/{1}", covenantNeedCount, covenantHoldingCount);
            }
            //银币消耗相关检查
            float moneyBase = servantMiscData.servant_grade_silver_cost_base_ * Mathf.Pow(servantItemData.grade_ + 1, 2);
            long moneyHolding = DataProvider.LocalFullPlayerData.silver_money_;
            // moneyBase is base × (grade + 1)², truncated toward zero here. Example: base 1000 at
            // grade 2 gives 9000 silver.
            long moneyNeed = (long)(moneyBase);
            if (moneyHolding < moneyNeed)
            {
                isEnough = false;
                moneyHoldCount = string.Format("x {0}{1}[-]/{2}", ColorCfgHelper.Instance.Get("条件不足"), CalcFunctionHelper.Instance.ConvertLongToString(moneyNeed), CalcFunctionHelper.Instance.ConvertLongToString(moneyHolding));
            }
            else
            {
                moneyHoldCount = string.Format("x {0}/{1}", CalcFunctionHelper.Instance.ConvertLongToString(moneyNeed), CalcFunctionHelper.Instance.ConvertLongToString(moneyHolding));
            }
            // Below max grade the preview is filled in. At max grade only maxText shows and the
            // button is forced off.
            if (servantItemData.grade_ < servantMiscData.max_servant_grade_)
            {
                previewRoot.SetActive(true);
                //武将成长属性相关计算
                float oldFrac = servantItemData.fabric_ / 1000f + servantItemData.grade_ / 10f;
                // The factor is fabric_/1000 + grade/10. Example: fabric 1200 at grade 2 gives 1.4
                // now and 1.5 next, so each shown increase is growth × 0.1.
                float newFrac = servantItemData.fabric_ / 1000f + (servantItemData.grade_ + 1) / 10f;
                beforeAtkGrowUp = string.Format("{0:f2}", servantAttrCfg.growing_atk_ * oldFrac);
                beforeDefGrowUp = string.Format("{0:f2}", servantAttrCfg.growing_def_ * oldFrac);
                beforeHpGrowUp = string.Format("{0:f2}", servantAttrCfg.growing_hp_ * oldFrac);
                // The HP rate is grade × rate × 100 as a percent, with default formatting rather
                // than two decimals.
                beforeHpRateGrowUp = string.Format("{0}%", servantMiscData.servant_grade_hp_rate_ * servantItemData.grade_ * 100d);

                afterAtkGrowUp = string.Format("→  {0:f2}", servantAttrCfg.growing_atk_ * newFrac) + "  (" + string.Format("{0:f2}", (newFrac - oldFrac) * servantAttrCfg.growing_atk_) + ")";
                afterDefGrowUp = string.Format("→  {0:f2}", servantAttrCfg.growing_def_ * newFrac) + "  (" + string.Format("{0:f2}", (newFrac - oldFrac) * servantAttrCfg.growing_def_) + ")";
                afterHpGrowUp = string.Format("→  {0:f2}", servantAttrCfg.growing_hp_ * newFrac) + "  (" + string.Format("{0:f2}", (newFrac - oldFrac) * servantAttrCfg.growing_hp_) + ")";
                afterHpRateGrowUp = string.Format("→  {0}%", servantMiscData.servant_grade_hp_rate_ * (servantItemData.grade_ + 1) * 100d);
                ServantInfoWindow.ShowStar(servantItemData.grade_, starListRoot[1]);
                ServantInfoWindow.ShowStar(servantItemData.grade_ + 1, starListRoot[0]);
                //技能信息
                ServantGradeLevelUpCfg servantGradeLevelUp = ServantCfgHelper.Instance.servant_grade_level_up_;
                // The table is indexed by the next grade cast to sbyte. Its evolution_skill_type_
                // lists the skill op types that upgrade at that grade.
                ServantGradeLevelUpData nextSGLData = servantGradeLevelUp.datas_[(sbyte)(servantItemData.grade_ + 1)];
                List<sbyte> skillsLevelUp = nextSGLData.evolution_skill_type_;
                // -1 marks that no matching learned skill was found.
                int index = -1;
                // At the stars-influence grade, the preview shows the ultimate skill's damage
                // bonus. It takes the first learned skill whose op type is ULT_SKILL.
                if (servantItemData.grade_ == GlobalConstCfgHelper.Instance.stars_influence_level_)
                {
                    skillEffectType[0].SetActive(false);
                    skillEffectType[1].SetActive(true);
                    skillEffectType[2].SetActive(false);
                    servantItemData.learned_skills_.Begin();
                    while (servantItemData.learned_skills_.Next())
                    {
                        if (servantItemData.learned_skills_.Value.op_type_ == (short)SkillOpTypes.ULT_SKILL)
                        {
                            index = servantItemData.learned_skills_.Value.skill_id_;
                            break;
                        }
                    }
                    if (index != -1)
                    {
                        SkillLearnCfgData slcData = SkillLearnCfgHelper.Instance.Get(index);
                        // The bonus is hurt_rate_ × (1 + stars_influence_rate_ × (grade / 5)),
                        // shown as a plus percentage.
                        afterSkillPower = string.Format("+{0}%", slcData.hurt_rate_ * (1 + GlobalConstCfgHelper.Instance.stars_influence_rate_ * (servantItemData.grade_  / 5)));

                        ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();
                        skillIconGridItems[2].ShowSkillInfo(window, index);
                    }
                    else
                    {
                        // With no ultimate skill learned, the no-change panel replaces the
                        // ultimate view.
                        skillEffectType[0].SetActive(false);
                        skillEffectType[1].SetActive(false);
                        skillEffectType[2].SetActive(true);
                    }
                }
                else
                {
                    // Otherwise, the first upgrading op type is matched against the learned skills
                    // to show the current skill and its next_skill_id_.
                    skillEffectType[1].SetActive(false);
                    skillEffectType[0].SetActive(true);
                    skillEffectType[2].SetActive(false);
                    if (skillsLevelUp.Count != 0)
                    {
                        servantItemData.learned_skills_.Begin();
                        while (servantItemData.learned_skills_.Next())
                        {
                            if (servantItemData.learned_skills_.Value.op_type_ == skillsLevelUp[0])
                            {
                                index = servantItemData.learned_skills_.Value.skill_id_;
                                break;
                            }
                        }
                        if (index == -1)
                        {
                            // The error is only logged; Get is still called, and the null check on
                            // its result is what prevents a failure below.
                            CoreSystem.Assistant.DebugHelper.LogError("突破技能升级配置错误：无此技能操作类型" + skillsLevelUp[0]);
                        }
                        SkillLearnCfgData slcData = SkillLearnCfgHelper.Instance.Get(index);
                        if(null != slcData)
                        {
                            ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();
                            skillIconGridItems[0].ShowSkillInfo(window, index);
                            skillIconGridItems[1].ShowSkillInfo(window, slcData.next_skill_id_);
                        }
                    }
                    else
                    {
                        // No upgrading op type at the next grade means the no-change panel is
                        // shown.
                        skillEffectType[1].SetActive(false);
                        skillEffectType[0].SetActive(false);
                        skillEffectType[2].SetActive(true);
                    }
                }
            }
            else
            {
                maxText.SetActive(true);
                previewRoot.SetActive(false);
                isEnough = false;
            }

            //最后处理
            if (isEnough)
            {
                // White and triggerable only when covenants and silver both suffice and the
                // servant is below max grade.
                btnColor = Color.white;
                isTrigger = true;
            }
            else
            {
                btnColor = Color.gray;
                isTrigger = false;
            }

            // The string, color and flag fields are only seen by the labels after this call.
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        /// <summary>
        /// 显示或隐藏对象
        /// </summary>
        public void Show(bool flag)
        {
            // Calls SetActive only when the state actually changes.
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        public void PlayEffect()
        {
            // Sends OnClick to the tween object to start its effect. DontRequireReceiver avoids an
            // error if nothing handles the message.
            effectObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// 动态生成完成回调
        /// </summary>
        private void OnDuplicateEnd(Object[] items)
        {
            if (null == items)
            {
                return;
            }

            ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject obj = items[i] as GameObject;
                if (null == obj)
                {
                    continue;
                }

                UIGridItem gridItem = obj.GetComponent<UIGridItem>();
                if (null == gridItem)
                {
                    continue;
                }
                gridItem.SetWindow(window);
                // After the loop this holds the last valid item. Each item gets its index as Solt
                // and the click handler.
                servantIcon = gridItem;
                gridItem.ShowConvantTag(true);
                gridItem.Solt = i;
                gridItem.onClickEvent += item_onClickEvent;
            }
        }

        private void item_onClickEvent(int index)
        {
            // Opens the handbook on this servant's class_id_, converted to int, passed as the
            // third argument.
            UIManager.Show<AtlasHandBookWindow>(new object[] { 0, 0, System.Convert.ToInt32(servantItemData.class_id_), OpenAtlasHandBookPopupWindowType.Open });
        }

        //UI交互实现
        private void OnClickPromote(UIEventDispatcher send)
        {
            // Promotion is requested by raising an event with the servant's guid; this template
            // does not change any data itself.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SERVANT_PROMOTE, new object[] { servantItemData.guid_});
        }
    }
}
