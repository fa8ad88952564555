/*
 * A Unity panel for raising a servant's gradation by using up other material: either spare
 * servants from the bag (tab 0) or covenant counts (tab 1). RefreshData is the hub. It stores the
 * main servant, rebuilds the static material lists, fills in the main servant's details, then
 * recomputes experience, silver cost, progress bars, projected stats and the selected-slot row.
 * Picks are kept in the static beSelectItem as positions in whichever list belongs to the current
 * tab, so a tab change clears them. Init must run before use to wire the slot, list and
 * equipment-cleared handlers, and ShutdownEvent removes them. The commit button raises a
 * dispatcher event that carries the main servant's guid and the picked items.
 */
namespace UserInterface.Windows.Common {
    using CoreSystem;
    using CoreSystem.Assistant;
    using CoreSystem.Basis;
    using GameCommon;
    using GameCommon.Serialize;
    using GameData;
    using GameObj;
    using GameObj.Configs;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using UserInterface.Data;
    using UserInterface.Events;

    [AddComponentMenu("SylaNo/UIElement/MergeServantTemplatecs")]
    public class MergeServantTemplatecs : UIDataSource {
        /// <summary>
        /// Parameterless callback type for the static clearServantEquip field. Init adds
        /// SelectAddItem to it, so invoking it adds the last clicked list position to the picks
        /// once equipment has been removed.
        /// </summary>
        public delegate void ClearServantEquip();

        //Main Servant Info
        public UILabel servantName = null;
        /// <summary>
        /// Its sprite name is set to "T_UI_Text_3" followed by the main servant's quality number.
        /// </summary>
        public UISprite servantRate = null;
        /// <summary>
        /// The first UIGridItem found under this object shows the main servant, and clicking it
        /// opens the servant pack window.
        /// </summary>
        public GameObject servantSpriteContainer = null;

        /// <summary>
        /// These hidden string fields hold display text, not numbers. SetMainServant and
        /// UpdateMergeInfo fill them, and UpdateMergeInfo ends with
        /// RefreshDataBinders(WindowRefresh).
        /// </summary>
        [HideInInspector, SerializeField]
        protected string servantGradation = string.Empty;

        [HideInInspector, SerializeField]
        protected string servantActtack = string.Empty;

        [HideInInspector, SerializeField]
        protected string servantDefend = string.Empty;

        [HideInInspector, SerializeField]
        protected string servantHP = string.Empty;

        [HideInInspector, SerializeField]
        protected string servantHPRate = string.Empty;

        /// <summary>
        /// The "after" fields hold either "→    value" text for the next gradation or the limit
        /// text once the top gradation is reached.
        /// </summary>
        [HideInInspector, SerializeField]
        protected string servantAfterGradation = string.Empty;

        [HideInInspector, SerializeField]
        protected string servantAfterActtack = string.Empty;

        [HideInInspector, SerializeField]
        protected string servantAfterDefend = string.Empty;

        [HideInInspector, SerializeField]
        protected string servantAfterHP = string.Empty;

        [HideInInspector, SerializeField]
        protected string servantAfterHPRate = string.Empty;

        [HideInInspector, SerializeField]
        protected string gradationTanlentName = string.Empty;

        /// <summary>
        /// Shows "gained/needed" experience for the current step. The gained part can be larger
        /// than the needed part.
        /// </summary>
        public UILabel servantProgress = null;

        public GameObject beServantListContainer = null;
        /// <summary>
        /// Filled by Init from the container's children. Its count is the number of selection
        /// slots, and OnItemSelectListView and OnAutoInherit refuse new picks once beSelectItem
        /// reaches it.
        /// </summary>
        public List<UIGridItem> beServantList = new List<UIGridItem>();

        public UILabel beExp = null;
        public UILabel beCost = null;
        /// <summary>
        /// Computed in UpdateMergeInfo and compared with the player's silver in OnPressInherit.
        /// That check therefore uses the value from the most recent refresh.
        /// </summary>
        private int costMoney = 0;
        public UILabel playerMoney = null;

        //升级提示
        public GameObject levelUpTex = null;

        //下方副将列表
        public UIListView beServantListView = null;

        //错误提示信息
        public GameObject errorInfo = null;

        /// <summary>
        /// Static, so the subscription made in Init stays attached until ShutdownEvent removes it.
        /// </summary>
        public static ClearServantEquip clearServantEquip = null;

        //全局变量
        public static List<ServantItemData> remoteServantList = new List<ServantItemData>();

        /// <summary>
        /// Static list of positions into remoteServantList (tab 0) or remoteCovenantList (tab 1).
        /// Its order decides which slot shows which pick. Because the lists are rebuilt on each
        /// refresh, a stored position refers to whatever entry sits there after rebuilding.
        /// </summary>
        public static List<int> beSelectItem = new List<int>();
        /// <summary>
        /// Maps slot number to list position. It is rebuilt in UpdateMergeInfo and read by
        /// OnPressBeSelectList to undo a pick from its slot.
        /// </summary>
        public static Map<int, int> beSelectMap = new Map<int, int>();

        /// <summary>
        /// OnTabChange does nothing while this is false.
        /// </summary>
        [HideInInspector]
        public bool isOpen = false;

        //盟约升阶
        public struct ServantCovenant
        {
            /// <summary>
            /// Servant class id, used as the key of the player's covenant map.
            /// </summary>
            public short servantID;
            /// <summary>
            /// Covenant count the player holds for that class id.
            /// </summary>
            public int covenantNum; //盟约
        }

        /// <summary>
        /// Tab 1 material: covenant entries whose count covers the servant's expend_covenant_,
        /// sorted by quality, then class id.
        /// </summary>
        public static List<ServantCovenant> remoteCovenantList = new List<ServantCovenant>();

        /// <summary>
        /// Guid of the main servant, sent as the first argument of the inherit events.
        /// </summary>
        private long coreGuid = 0;
        /// <summary>
        /// Main servant set by RefreshData. The button handlers, tab change and cancel all reuse
        /// it, so RefreshData must have run before they fire.
        /// </summary>
        private ServantItemData coreData = null;

        //release param
        public UISlider sliderExp = null;

        /// <summary>
        /// Projected progress, including the experience from the current picks. It is set to 1 when
        /// the picks would complete the step.
        /// </summary>
        public UISlider sliderExpWill = null;
        /// <summary>
        /// Holds the UIPlayTween and the UITexture icons that OnPressInherit animates.
        /// </summary>
        public GameObject effect = null;

        /// <summary>
        /// selectIndex 0 means servant material, and 1 means covenant material.
        /// </summary>
        [SerializeField]
        private UITabControl m_UITabControl = null;

        /// <summary>
        /// Set to true when the player confirms unloading equipment from a picked servant.
        /// </summary>
        public static bool isClearEquip = false;
        /// <summary>
        /// Last list position clicked. SelectAddItem adds it after the equipment-cleared callback.
        /// </summary>
        private int selectItemIndex = -1;

        //初始化列表

        public void Init() {
            //初始化副将list
            UIGridItem[] gridItems = beServantListContainer.GetComponentsInChildren<UIGridItem>(true);
            // Clearing before AddRange keeps the slot list equal to the container's current
            // children. Children are included even when inactive because of the true argument.
            beServantList.Clear();
            beServantList.AddRange(gridItems);
            // Each slot gets its position as Solt, so its click handler reports which slot was
            // pressed.
            for (int i = 0; i < beServantList.Count; i++) {
                beServantList[i].Solt = i;
                beServantList[i].onClickEvent += new Param1Handler<int>(OnPressBeSelectList);
            }

            //鼠标选择下方列表触发事件
            beServantListView.selectItemEvent += new Param2Handler<GameObject, int>(OnItemSelectListView);
            clearServantEquip += new ClearServantEquip(SelectAddItem);
        }

        /// <summary>
        /// Removal works with freshly built delegates because C# delegate equality compares target
        /// and method, so these match the instances added in Init.
        /// </summary>
        public void ShutdownEvent() {
            if (beServantList.Count > 0) {
                for (int i = 0; i < beServantList.Count; i++) {
                    beServantList[i].onClickEvent -= new Param1Handler<int>(OnPressBeSelectList);
                }
            }
            if (clearServantEquip != null) {
                clearServantEquip -= new ClearServantEquip(SelectAddItem);
            }
            beServantListView.selectItemEvent -= new Param2Handler<GameObject, int>(OnItemSelectListView);
        }

        //设置主副将信息
        private void SetMainServant(ServantItemData data) {
            // Gradation rows are indexed from 0. The current bonuses come from row gradation - 1,
            // and at gradation 0 the map stays empty and "0%" is shown instead.
            Map<sbyte, ServantInheritanceData> nextInheritance = new Map<sbyte, ServantInheritanceData>();
            if (data.gradation_ > 0) {
                nextInheritance = ServantCfgHelper.Instance.servant_inheritance_.servant_inheritance_[(sbyte)(data.gradation_ - 1)];
            }

            FullPlayerInfo playerInfo = DataProvider.LocalFullPlayerData;
            // The player's level row gives the gradation cap shown in parentheses after the name.
            LevelExpCfgData levelCfg = LevelExpCfgHelper.Instance.data_[playerInfo.level_];

            ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(data.class_id_);
            ServantMiscCfg m_servant_misc_cfg = ServantCfgHelper.Instance.servant_misc_cfg_;
            // Produces the quality colour prefix, the name, "+gradation" and the cap, for example
            // "Name +3(10)" for gradation 3 at a cap of 10.
            servantName.text = string.Format("{0}{1} +{2}({3})",
                    ColorCfgHelper.Instance.GetQualityColor(attrCfg.quality_),
                    attrCfg.name_,
                    data.gradation_, levelCfg.servant_upgradation_level_up_limit_);
            string qualityName = "T_UI_Text_3" + attrCfg.quality_;
            servantRate.spriteName = qualityName;
            servantGradation = data.gradation_.ToString();
            servantActtack = data.atk_.ToString();
            servantDefend = data.def_.ToString();
            servantHP = data.hp_.ToString();
            if (data.gradation_ > 0) {
                // hp_rate_ is stored in hundredths of a percent: 1250 gives "12.5%". A gradation
                // below zero matches neither branch and leaves the old text.
                servantHPRate = ((float)nextInheritance[(sbyte)data.quality_].hp_rate_ / 100) + "%";
            } else if (data.gradation_ == 0) {
                servantHPRate = "0%";
            }

            ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();
            // Without the true argument, only active children are searched.
            UIGridItem[] gridItems = servantSpriteContainer.GetComponentsInChildren<UIGridItem>();
            if (gridItems != null && gridItems.Length > 0) {
                gridItems[0].SetWindow(window);
                gridItems[0].ShowServantInfo(data, 0);
                gridItems[0].Solt = 0;
                gridItems[0].onClickEvent += new Param1Handler<int>(MergeServantTemplatecs_onClickEvent);
            }
        }

        private void MergeServantTemplatecs_onClickEvent(int index) {
            // Opens the servant pack window and clears the UI rollback, so backing out does not
            // return here.
            UIManager.Show<ServantPackWindow>(MESSAGE_TYPE.NONE, -1, -1, EXE_TYPE.NORMAL);
            UIManager.ClearRollback();
        }

        //是否是霸业英雄
        private bool IsHegemonyHero(long guid) {
            //霸业英雄不能升阶
            Map<sbyte, HegemonyBuildData> hegemonyServant = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            // Walks every build and each of its defend_servants_ with the Begin/Next iteration,
            // returning true on the first guard whose guid matches.
            hegemonyServant.Begin();
            while (hegemonyServant.Next()) {
                HegemonyBuildData build = hegemonyServant.Value;
                build.defend_servants_.Begin();
                while (build.defend_servants_.Next()) {
                    ServantGuardData quard = build.defend_servants_.Value;
                    if (guid == quard.guid_) {
                        return true;
                    }
                }
            }
            return false;
        }

        //加载下方副将的型表
        private void LoadServantList(ServantItemData data) {
            //取得下方副将的列表
            remoteServantList.Clear();
            // Only bag items pass this filter. The main servant itself and servants in status
            // fighting, escorting or assisting are excluded, as are hegemony defenders.
            FullPlayerInfo playerInfo = DataProvider.LocalFullPlayerData;
            for (int i = 0; i < playerInfo.servant_bag_data_.items_.Count; i++) {
                if (playerInfo.servant_bag_data_.items_[i].guid_ != data.guid_ && playerInfo.servant_bag_data_.items_[i].status_ != (sbyte)ServantStatus.SERVANT_FIGHTTING && playerInfo.servant_bag_data_.items_[i].status_ != (sbyte)ServantStatus.SERVANT_PLATTING &&
                    playerInfo.servant_bag_data_.items_[i].status_ != (sbyte)ServantStatus.SERVANT_ASSIST && !IsHegemonyHero(playerInfo.servant_bag_data_.items_[i].guid_)) {//状态1，3，2是出征、押镖、守城 的英雄 不能洗髓
                    remoteServantList.Add(playerInfo.servant_bag_data_.items_[i]);
                }
            }

            // SortServantList empties the list it is given, so the result has to be assigned back.
            remoteServantList = SortServantList(remoteServantList);

            //取得下方盟约英雄的列表
            remoteCovenantList.Clear();
            // Keys are servant class ids and values are covenant counts. Only keys that pass
            // IsUserforConvant are listed.
            Map<short, int> covenantMap = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
            covenantMap.Begin();
            while (covenantMap.Next()) {
                if (!IsUserforConvant(covenantMap.Key)) {
                    continue;
                }
                ServantCovenant cove = new ServantCovenant();
                cove.servantID = covenantMap.Key;
                cove.covenantNum = covenantMap.Value;
                remoteCovenantList.Add(cove);
            }
            // Ascending quality, then ascending class id. Entries equal on both compare as 0.
            remoteCovenantList.Sort((ServantCovenant a, ServantCovenant b) => {
                ServantAttrCfg aAttr = ServantCfgHelper.Instance.GetAttrCfg(a.servantID);
                ServantAttrCfg bAttr = ServantCfgHelper.Instance.GetAttrCfg(b.servantID);
                int quality = aAttr.quality_.CompareTo(bAttr.quality_);
                int classid = aAttr.class_id_.CompareTo(bAttr.class_id_);
                if (quality != 0) {
                    return quality;
                }
                if (classid != 0) {
                    return classid;
                }
                return 0;
            });
        }

        //判断盟约英雄是否有足够的盟约

        private bool IsUserforConvant(Int16 servantid) {
            // A class id missing from the covenant map counts as 0. For example, a count of 3
            // against expend_covenant_ 5 returns false, and a count of 5 returns true.
            int num = 0;
            int convant = 0;
            Map<short, int> covenant = DataProvider.LocalFullPlayerData.servant_bag_data_.covenant_;
            ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg((short)servantid);
            if (covenant.ContainsKey((short)servantid)) {
                num = covenant[(short)servantid];
            }
            convant = attrCfg.expend_covenant_;
            if (num >= convant) {
                return true;
            }
            return false;
        }

        //遍历取得列表中品质最小的武将信息
        private ServantItemData GetMinGeServantAndRemove(List<ServantItemData> data) {
            // With two or more items, the chosen one is removed from the list. With exactly one,
            // it is returned and left in place. An empty list gives null.
            ServantItemData min;
            if (data.Count >= 2) {
                int count = data.Count;
                min = data[0];
                for (int i = 0; i < count; i++) {
                    // The candidate changes only when both quality and class id are strictly
                    // smaller. From (q2,c10), the item (q1,c12) is passed over, while (q1,c5)
                    // replaces it.
                    if (min.quality_ > data[i].quality_ && min.class_id_ > data[i].class_id_) {
                        min = data[i];
                    }
                }
                // List.Remove drops the first element equal to the chosen one.
                data.Remove(min);
                return min;
            } else if (data.Count == 0) {
                return null;
            }
            return data[0];
        }

        //遍历出列表中品质最大的盟约武将信息
        private ServantItemData GetMaxGeServantAndRemove(List<ServantItemData> data) {
            ServantItemData max;
            if (data.Count >= 2) {
                int count = data.Count;
                max = data[0];
                for (int i = 0; i < count; i++) {
                    if (max.quality_ < data[i].quality_) {
                        max = data[i];
                    }
                }
                data.Remove(max);
                return max;
            } else if (data.Count == 0) {
                return null;
            }
            return data[0];
        }

        //根据武将的品质进行排序
        private List<ServantItemData> SortServantList(List<ServantItemData> target) {
            // Calls GetMinGeServantAndRemove once per original item, so the output order is the
            // extraction order. The final single item is returned without being removed from
            // target.
            List<ServantItemData> sortServantList = new List<ServantItemData>();
            for (int i = 0, count = target.Count; i < count; i++) {
                ServantItemData minGeServant = GetMinGeServantAndRemove(target);
                sortServantList.Add(minGeServant);
            }
            return sortServantList;
        }

        //获取副将的转化经验值
        private long GetServantConvertExp() {
            long convertExp = 0;
            ServantMiscCfg m_servant_misc_cfg = ServantCfgHelper.Instance.servant_misc_cfg_;
            // Each position indexes remoteServantList, so this is only meaningful on tab 0.
            for (int i = 0; i < beSelectItem.Count; i++) {
                // The first term is the geometric sum 1 + c + … + c^(grade-1). For example, c = 2
                // and grade 3 give (1-8)/(1-2) = 7. The cast to long truncates it, and each pick's
                // progress starts from 1.
                double progress = 1 + (long)((1 - System.Math.Pow(m_servant_misc_cfg.breakthrough_const_, remoteServantList[beSelectItem[i]].grade_)) /
                    (1 - m_servant_misc_cfg.breakthrough_const_) + remoteServantList[beSelectItem[i]].gradation_expr_);
                // gradation_expr_ counts twice: once inside progress and once added here. With c =
                // 2, grade 3, gradation_expr_ 5 and quality experience 100, progress is 1 + 12 =
                // 13 and the pick adds 100 × 13 + 5 = 1305.
                convertExp += (long)((m_servant_misc_cfg.servant_quality_expr_[remoteServantList[beSelectItem[i]].quality_] * progress) + remoteServantList[beSelectItem[i]].gradation_expr_);
            }
            return convertExp;
        }

        //盟约武将转化经验的值
        private long GetConvantConvertExp() {
            // Each covenant pick adds the quality experience of its servant's configured quality,
            // with no other scaling.
            long convertExp = 0;
            ServantMiscCfg m_servant_misc_cfg = ServantCfgHelper.Instance.servant_misc_cfg_;
            List<ServantItemData> bag = new List<ServantItemData>(DataProvider.LocalFullPlayerData.servant_bag_data_.items_.Values);
            for (int i = 0; i < beSelectItem.Count; i++) {
                // Positions index remoteCovenantList, so this is only meaningful on tab 1.
                ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(remoteCovenantList[beSelectItem[i]].servantID);
                convertExp += m_servant_misc_cfg.servant_quality_expr_[attrCfg.quality_];
            }
            return convertExp;
        }

        //主副将是否可以开启天赋
        private sbyte GetConvantTanlentPos(ServantItemData data) {
            // Returns -1 when every talent position enabled for the next step has already been
            // learned.
            sbyte tanlentPos = -1;
            List<ServantItemData> bag = new List<ServantItemData>(DataProvider.LocalFullPlayerData.servant_bag_data_.items_.Values);
            ServantItemData beMergeServant = null;
            // Talents are read from the first bag servant with the same class id, which is not
            // necessarily the same servant as data.
            for (int k = 0; k < bag.Count; k++) {
                if (data.class_id_ == bag[k].class_id_) {
                    beMergeServant = bag[k];
                    break;
                }
            }
            //获取主将已经学习的天赋POS对应的天赋ID
            Map<sbyte, TalentPosData> learnedTalent = beMergeServant.talents_.learned_talents_pos_;
            ServantInheritanceCfg inheritanceCfg = ServantCfgHelper.Instance.servant_inheritance_;
            //获取主将能开启的POS
            Map<sbyte, ServantInheritanceData> nextInheritance = inheritanceCfg.servant_inheritance_[data.gradation_];
            Map<sbyte, sbyte> nextMap = nextInheritance[(sbyte)data.quality_].enable_talent_;
            nextMap.Begin();
            // The first enable_talent_ key, in map iteration order, that is not among the learned
            // positions is reported.
            while (nextMap.Next()) {
                TalentPosData tpd = null;
                //POS是否已经开启
                if (!learnedTalent.TryGetValue(nextMap.Key, out tpd)) {
                    tanlentPos = nextMap.Key;
                    break;
                }
            }
            return tanlentPos;
        }

        //副将升阶信息面板 选择主副将后自动刷新数据
        private void UpdateMergeInfo(ServantItemData data) {
            ServantInheritanceCfg inheritanceCfg = ServantCfgHelper.Instance.servant_inheritance_;
            // Row data.gradation_ holds the experience, cost and hp rate of the next step.
            Map<sbyte, ServantInheritanceData> nextInheritance = inheritanceCfg.servant_inheritance_[data.gradation_];

            long addExp = 0;
            // The experience formula follows the tab, so the picks must belong to the current
            // tab's list.
            if (m_UITabControl.selectIndex == 0) {
                addExp = GetServantConvertExp();
            } else if (m_UITabControl.selectIndex == 1) {
                addExp = GetConvantConvertExp();
            }
            beExp.text = string.Format(Localization.Get("Merge_Exp_Text"), addExp);

            // At the last row there is no next step: the material list is hidden, the error text
            // is shown and the bar is drawn full.
            if (data.gradation_ == inheritanceCfg.servant_inheritance_.Count - 1) {
                beCost.text = Localization.Get("Merge_Limit_Text");
                servantProgress.text = Localization.Get("Merge_Limit_Text");
                servantAfterGradation = Localization.Get("Merge_Limit_Text");
                servantAfterActtack = Localization.Get("Merge_Limit_Text");
                servantAfterDefend = Localization.Get("Merge_Limit_Text");
                servantAfterHP = Localization.Get("Merge_Limit_Text");
                servantAfterHPRate = Localization.Get("Merge_Limit_Text");
                gradationTanlentName = Localization.Get("Merge_GradationTanlen_Text");
                beServantListView.gameObject.SetActive(false);
                levelUpTex.SetActive(false);
                errorInfo.SetActive(true);
                errorInfo.GetComponent<UILabel>().text = Localization.Get("Merge_Error_Text");
                sliderExp.value = 1;
                sliderExpWill.value = 0;
            } else {
                // expr_ values are cumulative totals per row. The step size is this row minus the
                // previous row, and currExpr is the previous row's total.
                long currExpr = 0;
                long nextExpr = 0;
                //当前洗髓需要的经验
                if (data.gradation_ > 0) {
                    // For example, with row 0 at 100 and row 1 at 250, gradation 1 gives nextExpr
                    // 150 and currExpr 100.
                    nextExpr = inheritanceCfg.servant_inheritance_[data.gradation_][data.quality_].expr_ -
                        inheritanceCfg.servant_inheritance_[(sbyte)(data.gradation_ - 1)][data.quality_].expr_;
                } else {
                    nextExpr = inheritanceCfg.servant_inheritance_[data.gradation_][data.quality_].expr_;
                }

                //与前阶的总经验
                if (data.gradation_ > 0) {
                    currExpr = inheritanceCfg.servant_inheritance_[(sbyte)(data.gradation_ - 1)][data.quality_].expr_;
                }

                //当前洗髓后的属性
                Map<sbyte, ServantInheritanceData> afterInheritance = inheritanceCfg.servant_inheritance_[(sbyte)(data.gradation_ + 1)];

                beServantListView.gameObject.SetActive(true);
                errorInfo.SetActive(false);

                // Using those rows, gradation_expr_ 160 gives (160 - 100) / 150 = 0.4 on the bar.
                float sliderExpValue = ((float)(data.gradation_expr_ - currExpr) / (float)nextExpr);
                sliderExp.value = sliderExpValue;

                // Continuing the example, picks worth 120 give 60 + 120 = 180, which is at least
                // 150, so the level-up marker shows and the projection bar is full.
                long advanceExp = addExp + data.gradation_expr_ - currExpr;
                if (advanceExp >= nextExpr) {
                    levelUpTex.SetActive(true);//经验是否超出了 升一阶
                    sliderExpWill.value = 1;
                } else {
                    levelUpTex.SetActive(false);
                    float sliderValue = ((float)advanceExp / (float)nextExpr);
                    sliderExpWill.value = sliderValue;
                }

                //洗髓后的武将最新属性
                short atkRate = 0;
                short defRate = 0;
                short hpRate = 0;
                // Projected stats come from a copy with gradation raised by one, run through the
                // inherit calculators with zero extra arguments and truncated to short.
                ServantItemData afterData = new ServantItemData(data);
                afterData.gradation_++;
                atkRate = (short)GameObj.Assistant.CalcFunctionHelper.Instance.CalcAtkAttrInherit(afterData, 0, 0);
                defRate = (short)GameObj.Assistant.CalcFunctionHelper.Instance.CalcDefAttrInherit(afterData, 0, 0);
                hpRate = (short)GameObj.Assistant.CalcFunctionHelper.Instance.CalcHpAttrInherit(afterData, 0, 0);

                servantAfterGradation = string.Format("→    +{0}", data.gradation_ + 1);
                servantAfterActtack = string.Format("→    {0}", atkRate);
                servantAfterDefend = string.Format("→    {0}", defRate);
                servantAfterHP = string.Format("→    {0}", hpRate);
                servantAfterHPRate = string.Format("→    {0}%", ((float)nextInheritance[(sbyte)data.quality_].hp_rate_ / 100));

                //花费银两
                if (data.gradation_ == 0) {
                    // Cost scales the row's cost_ by the share of the step the picks cover. For
                    // example, 75 experience on a 150 step with cost_ 1000 gives 500. The float
                    // result is truncated to int.
                    costMoney = (int)(((float)addExp / (float)nextInheritance[((sbyte)data.quality_)].expr_) * nextInheritance[((sbyte)data.quality_)].cost_);
                } else {
                    Map<sbyte, ServantInheritanceData> currInheritance = inheritanceCfg.servant_inheritance_[(sbyte)(data.gradation_ - 1)];
                    costMoney = (int)(((float)addExp / (float)(nextInheritance[((sbyte)data.quality_)].expr_ - currInheritance[((sbyte)data.quality_)].expr_))
                        * nextInheritance[((sbyte)data.quality_)].cost_);
                }
                beCost.text = costMoney.ToString();

                //进度显示
                servantProgress.text = (addExp + data.gradation_expr_ - currExpr).ToString() + "/" + nextExpr.ToString();
                //天赋开启
                sbyte tanlentPos = GetConvantTanlentPos(data);
                // -1 means no new talent position opens, so the generic gradation text is shown.
                // Otherwise the localized position name is inserted.
                if (tanlentPos == -1) {
                    gradationTanlentName = Localization.Get("Merge_GradationTanlen_Text");
                } else {
                    gradationTanlentName = string.Format(Localization.Get("Merge_TanlentOpen_Text"), Localization.Get(string.Format("TanlentPos{0}", tanlentPos)));
                }
            }
            // Every slot is first reset to empty and shown. Then slot i is filled with pick i, so
            // picks beyond the slot count have no slot.
            playerMoney.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
            for (int i = 0; i < beServantList.Count; i++) {
                ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();
                beServantList[i].SetWindow(window);
                beServantList[i].gameObject.SetActive(true);
                beServantList[i].ShowServantInfo(null, 0);
                beServantList[i].ShowConvantTag(false);
                beServantList[i].ShowNum(false);
            }
            //更新下方列表
            beSelectMap.Clear();
            // Tab 0 shows the actual bag servant. Tab 1 shows a blank ServantItemData with only
            // the class id set, a covenant tag and "x" plus the covenant amount consumed.
            for (int i = 0; i < beSelectItem.Count; i++) {
                ServantItemData mergeData = new ServantItemData();
                ServantInfoWindow window = UIManager.Window<ServantInfoWindow>();
                beServantList[i].SetWindow(window);
                beServantList[i].gameObject.SetActive(true);
                if (m_UITabControl.selectIndex == 0) {
                    mergeData = remoteServantList[beSelectItem[i]];
                    beServantList[i].ShowServantInfo(mergeData, 0);
                } else if (m_UITabControl.selectIndex == 1) {
                    mergeData.class_id_ = remoteCovenantList[beSelectItem[i]].servantID;
                    ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(mergeData.class_id_);
                    beServantList[i].ShowConvantTag(true);
                    beServantList[i].ShowNum(true);
                    beServantList[i].ShowServantInfo(mergeData, 0);
                    beServantList[i].Num = "x" + attrCfg.expend_covenant_;
                }
                beSelectMap.Add(i, beSelectItem[i]);
            }

            // Pushes the string fields filled above to their bound widgets.
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        //点击洗髓按钮
        private void OnPressInherit(UIEventDispatcher sender) {
            // Checks run in this order: no picks, the player level cap, the top gradation, then
            // silver against costMoney. Each failure shows a tip and stops before any event is
            // raised.
            if (beSelectItem.Count == 0) {
                FlyTipsWindow.PushFlyTips(Localization.Get("Merge_Unselect_Server"));
            } else {
                FullPlayerInfo localPlayerData = DataProvider.LocalFullPlayerData;
                LevelExpCfgData levelCfg = LevelExpCfgHelper.Instance.data_[localPlayerData.level_];
                if (coreData.gradation_ >= levelCfg.servant_upgradation_level_up_limit_) {
                    FlyTipsWindow.PushFlyTips(Localization.Get("Merge_Limit_player_Level"));
                    return;
                }
                ServantInheritanceCfg inheritanceCfg = ServantCfgHelper.Instance.servant_inheritance_;
                if (coreData.gradation_ == inheritanceCfg.servant_inheritance_.Count - 1) {
                    FlyTipsWindow.PushFlyTips(Localization.Get("Merge_Error_Text"));
                    return;
                }
                if (DataProvider.LocalFullPlayerData.silver_money_ < costMoney) {
                    FlyTipsWindow.PushFlyTips(Localization.Get("NotEnough_Silver_Text"));
                    return;
                }
                //洗髓成功播放火焰动画 icon先陨落
                UIPlayTween tween = effect.GetComponent<UIPlayTween>();
                // Hides every icon texture except the last two, shows one icon per pick, then
                // plays the tween. This assumes there are at least as many textures as picks.
                if (tween != null) {
                    UITexture[] icon = effect.GetComponentsInChildren<UITexture>(true);
                    for (int i = 0; i < icon.Length - 2; i++) {
                        icon[i].gameObject.SetActive(false);
                    }
                    for (int j = 0; j < beSelectItem.Count; j++) {
                        icon[j].gameObject.SetActive(true);
                    }
                    tween.Play(true);
                }

                //通知服务器洗髓
                if (m_UITabControl.selectIndex == 0) {
                    // Tab 0 sends servant guids and tab 1 sends covenant servant ids, each with
                    // the main servant's guid. The picks are not cleared here.
                    VarParamList servantList = new VarParamList();
                    for (int i = 0; i < beSelectItem.Count; i++) {
                        ServantItemData mergeData = remoteServantList[beSelectItem[i]];
                        servantList.Add(mergeData.guid_);
                    }
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SERVANT_INHENIT, coreGuid, servantList);
                } else if (m_UITabControl.selectIndex == 1) {
                    VarParamList convantList = new VarParamList();
                    for (int j = 0; j < beSelectItem.Count; j++) {
                        ServantCovenant mergeData = remoteCovenantList[beSelectItem[j]];
                        convantList.Add(mergeData.servantID);
                    }
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CONVANT_INHENIT, coreGuid, convantList);
                }
            }
        }

        /// <summary>
        /// A click on the list toggles that position: it removes an existing pick, or adds a new
        /// one after the capacity and equipment checks.
        /// </summary>
        private void OnItemSelectListView(GameObject obj, int index) {
            selectItemIndex = index;
            for (int i = 0; i < beSelectItem.Count; i++) {
                if (beSelectItem[i] == index) {
                    //取消选择
                    beSelectItem.RemoveAt(i);
                    RefreshData(coreData);
                    return;
                }
            }

            // New picks stop once every slot is filled.
            if (beSelectItem.Count >= beServantList.Count) {
                FlyTipsWindow.PushFlyTips(Localization.Get("Not_Add_Item"));
                return;
            }

            // An equipped servant is not picked right away. Confirming the box requests the
            // unequip instead, and the pick is added later through clearServantEquip and
            // SelectAddItem using selectItemIndex.
            if (m_UITabControl.selectIndex == 0) {//选择的是宿将升阶 卸下装备时给出提示vs
                if (remoteServantList[index].equips_.Count != 0) {
                    MsgBoxInfo msgInfo = new MsgBoxInfo();
                    msgInfo.message = "MsgBox_Message_Unload_AllEquip";
                    msgInfo.type = MsgBoxInfo.ButtonType.OkCancel;
                    // The lambda captures index and reads remoteServantList when OK is pressed, so
                    // the guid comes from the list as it is at that moment.
                    MsgBoxWindow.OnOkEvent += new MsgBoxWindow.ButtonEventHandler((MsgBoxObject itemObject, object itemData) => {
                        isClearEquip = true;
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SERVANT_INHENIT_DOWNEQUIP, remoteServantList[index].guid_);
                    });
                    MsgBoxWindow.Show("HOkCanel", "Warning", msgInfo);
                    return;
                }
                beSelectItem.Add(index);
                RefreshData(coreData);
            } else {
                beSelectItem.Add(index);
                RefreshData(coreData);
            }
        }

        //清装备完再上卡
        private void SelectAddItem() {
            // The duplicate and capacity checks of OnItemSelectListView are not repeated here.
            beSelectItem.Add(selectItemIndex);
            RefreshData(coreData);
        }

        //点击一键添加按钮
        private void OnAutoInherit(UIEventDispatcher sender) {
            // Nothing is added once the main servant is at or beyond the last gradation row.
            ServantInheritanceCfg inheritanceCfg = ServantCfgHelper.Instance.servant_inheritance_;
            if (coreData.gradation_ >= inheritanceCfg.servant_inheritance_.Count - 1) {
                FlyTipsWindow.PushFlyTips(Localization.Get("Merge_Error_Text"));
                return;
            }
            // The count is taken before any additions, so OnAutoAddInherit can tell whether
            // anything was added.
            int beSelectCount = beSelectItem.Count;
            List<ServantItemData> tempServantItemData = new List<ServantItemData>();
            List<ServantItemData> tempFilterData = new List<ServantItemData>();
            bool ishaveOherColor = false;

            if (beSelectItem.Count >= beServantList.Count) {
                FlyTipsWindow.PushFlyTips(Localization.Get("Not_Add_Item"));
                return;
            }
            // tempServantItemData mirrors the whole list, so its positions equal list positions.
            // tempFilterData holds only entries not yet picked. ishaveOherColor becomes true if
            // any entry has quality below 2.
            if (m_UITabControl.selectIndex == 0) {
                for (int i = 0; i < remoteServantList.Count; i++) {
                    if (remoteServantList[i].quality_ < 2) {
                        ishaveOherColor = true;
                    }
                    bool isFilter = false;
                    for (int j = 0; j < beSelectItem.Count; j++) {
                        if (i == beSelectItem[j]) {
                            isFilter = true;
                        }
                    }
                    if (!isFilter) {
                        tempFilterData.Add(remoteServantList[i]);
                    }
                    tempServantItemData.Add(remoteServantList[i]);
                }
            } else if (m_UITabControl.selectIndex == 1) {
                // Covenant entries become ServantItemData holding only the configured class id and
                // quality, so the quality rules work the same on both tabs.
                for (int i = 0; i < remoteCovenantList.Count; i++) {
                    bool isFilter = false;
                    ServantItemData convantData = new ServantItemData();
                    ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(remoteCovenantList[i].servantID);
                    convantData.class_id_ = attrCfg.class_id_;
                    convantData.quality_ = attrCfg.quality_;
                    if (convantData.quality_ < 2) {//判断盟约武将是否有2-5品质的
                        ishaveOherColor = true;
                    }
                    for (int j = 0; j < beSelectItem.Count; j++) {
                        if (i == beSelectItem[j]) {
                            isFilter = true;
                        }
                    }
                    if (!isFilter) {
                        tempFilterData.Add(convantData);
                    }
                    tempServantItemData.Add(convantData);
                }
            }


            // A confirmation box appears when no entry has quality below 2, at least one has
            // quality 2, and fewer than 5 are picked. The auto-add then runs only after OK.
            if (!ishaveOherColor && IsAppearMessageBox(tempServantItemData)) {
                MsgBoxInfo msgInfo = new MsgBoxInfo();
                msgInfo.message = "MsgBox_Message_Add_ServantConvant";
                msgInfo.type = MsgBoxInfo.ButtonType.OkCancel;
                MsgBoxWindow.OnOkEvent += new MsgBoxWindow.ButtonEventHandler((MsgBoxObject itemObject, object itemData) => {                    OnAutoAddInherit(beSelectCount, tempServantItemData, tempFilterData, ishaveOherColor);
                });
                MsgBoxWindow.Show("HOkCanel", "Warning", msgInfo);
                return;
            }

            OnAutoAddInherit(beSelectCount, tempServantItemData, tempFilterData, ishaveOherColor);
        }

        //是否显示消息框
        private bool IsAppearMessageBox(List<ServantItemData> tempServantItemData) {
            // Returns true exactly when fewer than 5 are picked and some entry has quality 2. The
            // positions collected in canAdd are only counted.
            bool isAppearMessageBox = false;
            List<int> canAdd = new List<int>();
            for (int i = 0; i < tempServantItemData.Count; i++) {
                if (tempServantItemData[i].quality_ == 2) {
                    canAdd.Add(i);
                }
            }
            if (beSelectItem.Count < 5 && canAdd.Count > 0) {
                return true;
            }
            return isAppearMessageBox;
        }

        //点击一键添加按钮
        private void OnAutoAddInherit(int count, List<ServantItemData> tempServantItemData, List<ServantItemData> tempFilterData, bool ishaveOherColor) {
            List<int> filterData = new List<int>();
            for (int i = 0; i < tempFilterData.Count; i++) {
                ServantItemData data = tempFilterData[i];
                // && binds tighter than ||, so quality 2 is skipped only when lower qualities
                // exist. Qualities 3 to 5 and equipped entries are always skipped, which means
                // quality 0 and 1 are always eligible.
                if (data.quality_ == 2 && ishaveOherColor || data.quality_ == 3 || data.quality_ == 4 || data.quality_ == 5 || data.equips_.Count != 0) {
                    continue;
                }
                for (int addServant = 0; addServant < tempServantItemData.Count; addServant++) {
                    // The entry itself is found in the full list, and its position is used as the
                    // index.
                    if (tempServantItemData[addServant] == data) {
                        filterData.Add(addServant);
                        break;
                    }
                }
            }

            int temp = 0;
            // Caps the total at 5 picks. With 2 picked and 6 candidates, 3 are added, and with 2
            // picked and 1 candidate, 1 is added.
            if (filterData.Count + beSelectItem.Count >= 5) {//增加一个数值
                temp = 5 - beSelectItem.Count;
            } else {
                temp = filterData.Count;
            }
            for (int i = 0; i < temp; i++) {
                beSelectItem.Add(filterData[i]);
            }
            // Refreshes only if something was added.
            if (count != beSelectItem.Count) {
                RefreshData(coreData);
            }
        }


        public void OnTabChange() {
            // Runs only for the toggle that has just been switched on, while the panel is open.
            // The picks are cleared because their positions referred to the other tab's list.
            if (UITabControl.current.value && m_UITabControl != null && isOpen) {                //刷新下方列表
                beServantListView.Refresh(0, 0);
                beSelectItem.Clear();
                beSelectMap.Clear();
                RefreshData(coreData);
                if (m_UITabControl.selectIndex == 0) {
                    DebugHelper.Log("选择副将升阶");
                } else if (m_UITabControl.selectIndex == 1) {
                    DebugHelper.Log("选择盟约升阶");
                }
            }
        }

        private void InitMisc() {
        }


        /// <summary>
        /// The order matters: the material lists must be rebuilt before UpdateMergeInfo indexes
        /// them with beSelectItem. coreGuid is updated last.
        /// </summary>
        public void RefreshData(ServantItemData data) {
            coreData = data;
            LoadServantList(data);
            SetMainServant(data);
            UpdateMergeInfo(data);
            coreGuid = data.guid_;
            // The list view's item count follows the current tab's list and is one more than its
            // entry count.
            if (m_UITabControl.selectIndex == 0) {
                beServantListView.Count = remoteServantList.Count + 1;
            } else if (m_UITabControl.selectIndex == 1) {
                beServantListView.Count = remoteCovenantList.Count + 1;
            }
        }

        //取消已添加的副将
        public void CancelSelect(UIEventDispatcher sender) {
            // With nothing picked, only a tip is shown and no refresh happens.
            if (beSelectItem.Count != 0) {
                beSelectItem.Clear();
            } else {
                FlyTipsWindow.PushFlyTips(Localization.Get("Merge_Unselect_Server"));
                return;
            }
            RefreshData(coreData);
        }

        //盟约武将招募按钮
        private void GoToRcruitWindow(UIEventDispatcher sender) {
            // If recruiting is unlocked, the recruit-refresh event is raised. Otherwise a tip
            // built from the function's open type and name is shown, and nothing happens if no
            // limit data exists.
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (localPlayer.IsGameFunctionEnable(GameFunctionTypes.RECRUIT)) {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
            }
            else {
                FuncLimitData funLimitData = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.RECRUIT);
                if (null != funLimitData) {
                    string strText = Localization.Get("Level_Limit_Text" + funLimitData.open_type_);
                    string strFuncName = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.RECRUIT);
                    FlyTipsWindow.PushFlyTips(string.Format(strText, strFuncName));
                }
            }
        }

        /// <summary>
        /// Acts only when the active state actually changes, and then resets the tab to the servant
        /// tab. The picks are left as they are.
        /// </summary>
        public void Show(bool flag) {
            if (this.gameObject.activeSelf != flag) {
                this.gameObject.SetActive(flag);
                m_UITabControl.selectIndex = 0;
            }
        }

        //下方列表已选择列表
        private void OnPressBeSelectList(int slot) {
            // The slot number is translated to a list position through beSelectMap. An empty slot
            // has no entry, so it is ignored. Remove drops the first pick equal to that position.
            int index = 0;
            if (!beSelectMap.TryGetValue(slot, out index)) {
                return;
            }
            beSelectItem.Remove(index);
            RefreshData(coreData);
        }

        //参数回调类型UIEventDispatcher
        private void OnPressRcruitBtn(UIEventDispatcher sender) {
            // Same behaviour as GoToRcruitWindow: either the recruit-refresh event, or a
            // level-limit tip when recruiting is locked.
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (localPlayer.IsGameFunctionEnable(GameFunctionTypes.RECRUIT)) {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
            } else {
                //add client funcLimit
                FuncLimitData funLimitData = FuncLimitCfgHelper.Instance.Get((int)GameFunctionTypes.RECRUIT);
                if (null != funLimitData) {
                    string strText = Localization.Get("Level_Limit_Text" + funLimitData.open_type_);
                    string strFuncName = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.RECRUIT);
                    FlyTipsWindow.PushFlyTips(string.Format(strText, strFuncName));
                }
            }
        }
    }
}
