/*
 * Shows a detail popup for one atlas entry, a hero, talent or equipment picked by a type code and
 * an id in the request data. Each show runs RefreshData, which fills the header icon, name and
 * quality sprite and one stat panel. It then builds FateIntroductionTarget entries from the
 * obtain-route config, caches each entry's open state, sorts open ones first and refreshes the
 * route list and the related-hero list. The list views call FillTargetData and FillFateData per
 * row, which read curSelectIconTargetList and atlasHandBookFate, so both must be set before each
 * Refresh. Selecting a route row runs OnClickTargetButton, which opens the screen for that route
 * type and hides the popup.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using System.Text.RegularExpressions;
using CoreSystem.Assistant;
using GameCommon;

namespace UserInterface.Windows
{
    /// <summary>
    /// 图鉴项点击弹窗
    /// </summary>
    public class AtlasTargetTemplate : UIListViewItem
    {
        /// <summary>
        /// Row component for one obtain route; FillTargetData gets it from each bound row's
        /// GameObject and sets all four of these members from the cached entry.
        /// </summary>
        public UILabel desLabel = null;
        public GameObject skipBtn = null;
        public GameObject lockObj = null;
        public GameObject skipTexture = null;
    }

    /// <summary>
    /// Row component for one related hero in fateListView; FillFateData fetches it per row and
    /// draws a hero icon with its fate marker into fateIcon.
    /// </summary>
    public class AtlasFateTemplate : UIListViewItem
    {
        public UIGridItem fateIcon = null;  //缘分的角色
    }

    /// <summary>
    /// Pairs one obtain-route config row with its open state, computed once in RefreshData; the
    /// list is sorted on isOpenTarget and then read by row index in FillTargetData and
    /// OnClickTargetButton.
    /// </summary>
    public class FateIntroductionTarget
    {
        public bool isOpenTarget;
        public FateIntroduction curTargeFateIntroduction;
    }

    [AddComponentMenu("SylaNo/UIWindows/AtlasPopUpWindow")]
    public class AtlasPopUpWindow : UIWindow
    {
        /// <summary>
        /// Label group for the hero stat panel, assigned through the servantType field; RefreshData
        /// toggles servantTypeObj and ShowServantTypeInfo writes one config row into the labels.
        /// </summary>
        [HideInInspector, System.Serializable]
        private class ServantType
        {
            public GameObject servantTypeObj = null;
            public UILabel attackLabel = null;
            public UILabel hpLabel = null;
            public UILabel defensLabel = null;
            public UILabel desLabel = null;

            public void ShowServantTypeInfo(ServantAttrCfg servantItem)
            {
                // The "0" format prints no decimals, so attack, HP and defence show as whole
                // numbers.
                attackLabel.text = servantItem.atk_.ToString("0");
                hpLabel.text = servantItem.hp_.ToString("0");
                defensLabel.text = servantItem.def_.ToString("0");
                desLabel.text = servantItem.extra_detail_.description_;
            }
        }

        [HideInInspector, System.Serializable]
        private class TalentType
        {
            public GameObject talentTypeObj = null;
            public UILabel desLabel = null;
            public void ShowTalentTypeInfo(TalentCfgData talentItem)
            {
                // The talent's buff config holds per-level data keyed by an int, and the talent's
                // quality is used as that key to pick which description to show.
                BuffCfgDataHelper b = BuffCfgHelper.Instance.Get(talentItem.buff_id_);
                BuffLevelCfgDataHelper tmpBuffL = null;
                if (b.levelsData.TryGetValue((int)talentItem.quality_, out tmpBuffL))
                {
                    desLabel.text = b.levelsData[(int)talentItem.quality_].data.description_;
                }
                else
                {
                    // Fallback when the buff has no level entry for this quality, so the label
                    // never keeps text from a previously shown talent.
                    desLabel.text = "没有找到此天赋的描述";
                }
            }
        }

        [HideInInspector, System.Serializable]
        private class EquipType
        {
            public GameObject equipTypeObj = null;
            public UILabel beginValue = null;
            public UILabel growpValue = null;
            public UILabel attackRate = null;
            public UILabel hpRate = null;
            public void ShowEquipTypeInfo(EquipCfgData equipItem)
            {
                ItemDataBase item = null;
                // A temporary item of count 1 at the config's default quality is built only so its
                // attribute lists and quality can be read; it is not stored anywhere.
                item = GameObj.Assistant.ItemFactory.CreateItem(equipItem.class_id_, 1, equipItem.default_quality_);
                // Quality is read back from the built item through the calc helper, and this
                // value, not default_quality_, drives the growth and base values below.
                short quality = GameObj.Assistant.CalcFunctionHelper.Instance.GetEquipExAttr(GameObj.Assistant.CalcFunctionHelper.EquipAttr.quality, item);
                sbyte attrType = 0;
                // The first attribute with a nonzero value is taken as the main attribute; if
                // every value is zero, attrType stays 0 and that type is used for the labels
                // below.
                for (int i = 0; i < item.attrs_.Count; i++)
                {
                    if (item.attrs_[i].val_ != 0)
                    {
                        attrType = item.attrs_[i].attr_type_;
                        break;
                    }
                }
                // Both rate labels are cleared first because each is only written when its
                // attribute is nonzero, so a reused panel would otherwise keep the previous
                // equipment's text.
                attackRate.text = string.Empty;
                hpRate.text = string.Empty;
                for (int i = 0; i < item.rate_attrs_.Count; i++)
                {
                    if (item.rate_attrs_[i].val_ != 0)
                    {
                        // Only the first two rate attributes are shown, by position: index 0 goes
                        // to attackRate and index 1 to hpRate whatever their attribute types are;
                        // later entries are ignored.
                        if (i == 0)
                        {
                            // The stored value is divided by 100 for display, e.g. a val_ of 1500
                            // shows as 15%; the attribute name comes from the localization key
                            // "PlayProperyName" plus the type number.
                            attackRate.text = string.Format("{0}：{1}%", Localization.Get("PlayProperyName" + item.rate_attrs_[i].attr_type_), item.rate_attrs_[i].val_ / 100);
                        }
                        else if (i == 1)
                        {
                            hpRate.text = string.Format("{0}：{1}%", Localization.Get("PlayProperyName" + item.rate_attrs_[i].attr_type_), item.rate_attrs_[i].val_ / 100);
                        }
                    }
                }
                // Growth and base values both come from the calc helper using the quality, class
                // id and main attribute worked out above; both are printed with two decimals.
                growpValue.text = "成长：" + GameObj.Assistant.CalcFunctionHelper.Instance.EquipStrengthenUpAttr(quality, equipItem.class_id_, attrType).ToString("0.00");
                beginValue.text = string.Format("{0}：{1:f2}", Localization.Get("PlayProperyName" + attrType), GameObj.Assistant.CalcFunctionHelper.Instance.EquipBaseAttr(quality, equipItem.class_id_, attrType));
            }
        }
        [SerializeField]
        private UIGridItem itemIcon = null; //物品图标

        [SerializeField]
        private UILabel itemName = null;//物品名字

        [SerializeField]
        private UISprite itemQuility = null;//物品品阶底片

        [SerializeField]
        private GameObject SelectPreviewFate = null;//缘分预览的格子

        [SerializeField]
        private UIListView targetListView = null;   //缘分获取途径
        [SerializeField]
        private UIListView fateListView = null;//缘分的角色展示列表

        [SerializeField]
        private ServantType servantType = null;
        [SerializeField]
        private TalentType talentType = null;
        [SerializeField]
        private EquipType equipType = null;
        /// <summary>
        /// Last config rows shown; RefreshData overwrites only the one matching the current type,
        /// so the other two keep values from earlier shows.
        /// </summary>
        private ServantAttrCfg servantItem = null;
        private EquipCfgData equipItem = null;
        private TalentCfgData talentItem = null;
        /// <summary>
        /// The list is cleared and rebuilt on each RefreshData, and its order after sorting is the
        /// row order of targetListView.
        /// </summary>
        private System.Collections.Generic.List<FateIntroductionTarget> curSelectIconTargetList = new System.Collections.Generic.List<FateIntroductionTarget>();//最终实现的获得途径依次排列的结果
        /// <summary>
        /// Set in RefreshData before fateListView.Refresh, and read by FillFateData for each bound
        /// row.
        /// </summary>
        private AtlasHandBookFate atlasHandBookFate = null;
        /// <summary>
        /// The binders are attached once here and detached in OnShutdown; the list views call them
        /// for each row during Refresh.
        /// </summary>
        protected override bool OnInitialized()
        {
            targetListView.dataBinder += FillTargetData;
            targetListView.selectItemEvent += OnClickTargetButton;
            fateListView.dataBinder += FillFateData;
            return base.OnInitialized();
        }

        protected override void OnShutdown()
        {
            targetListView.dataBinder -= FillTargetData;
            targetListView.selectItemEvent -= OnClickTargetButton;
            fateListView.dataBinder -= FillFateData;
            base.OnShutdown();
        }

        /// <summary>
        /// RefreshData runs before the base pre-show so both lists and the header are filled by the
        /// time the window becomes visible.
        /// </summary>
        protected override void OnPreShow()
        {
            RefreshData();
            base.OnPreShow();
        }

        private void RefreshData()
        {
            // 0 = hero (servant), 1 = talent, 2 = equipment; any other value leaves all three stat
            // panels hidden but still fills the obtain and related lists.
            sbyte tItemType = (sbyte)requestDataArray[0];//类型确定物品类型
            // The same id is used as the config key for the chosen type, for the obtain-route
            // lookup and for the related-hero lookup.
            int curSelectId = (int)requestDataArray[1];
            // All three stat panels are hidden first so only the one matching the current type is
            // visible when the popup is reused for a different kind.
            SelectPreviewFate.SetActive(true);
            servantType.servantTypeObj.SetActive(false);
            talentType.talentTypeObj.SetActive(false);
            equipType.equipTypeObj.SetActive(false);

            if (tItemType == 0)
            {
                // Heroes are looked up with the id cast to short, while talents and equipment use
                // the int id directly.
                servantItem = ServantCfgHelper.Instance.attr_base_cfgs_[(short)curSelectId];
                // Heroes have no related-hero preview slot, so it is switched back off after being
                // enabled above.
                SelectPreviewFate.SetActive(false);
                servantType.servantTypeObj.SetActive(true);
                servantType.ShowServantTypeInfo(servantItem);
                // The hero icon is bound to this window and drawn from a fresh ServantItemData
                // that only carries the class id.
                itemIcon.SetWindow(this);
                ServantItemData sit = new ServantItemData();
                sit.class_id_ = (short)curSelectId;
                itemIcon.ShowServantInfo(sit, 0);
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)servantItem.quality_) + servantItem.name_;
                // The quality backdrop sprite name is a fixed prefix with the quality number
                // appended, the same rule as in the talent and equipment branches.
                itemQuility.spriteName = "T_UI_Text_3" + servantItem.quality_;
            }
            else if (tItemType == 1)
            {
                talentItem = TalentCfgHelper.Instance.talent_[curSelectId];
                talentType.talentTypeObj.SetActive(true);
                talentType.ShowTalentTypeInfo(talentItem);
                itemIcon.ShowItem(this, curSelectId, 1);
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)talentItem.quality_) + talentItem.name_;
                itemQuility.spriteName = "T_UI_Text_3" + talentItem.quality_;
            }
            else if (tItemType == 2)
            {
                equipItem = EquipCfgHelper.Instance.datas_[curSelectId];
                equipType.equipTypeObj.SetActive(true);
                equipType.ShowEquipTypeInfo(equipItem);
                itemIcon.ShowItem(this, curSelectId, equipItem.default_quality_);
                itemName.text = ColorCfgHelper.Instance.GetQualityColor((short)equipItem.default_quality_) + equipItem.name_;
                itemQuility.spriteName = "T_UI_Text_3" + equipItem.default_quality_;
            }

            //获取途径确定
            curSelectIconTargetList.Clear();
            // The helper returns null when the id has no obtain routes, which skips the loop and
            // the sort and leaves the list empty.
            List<FateIntroduction> tGetList = FateIntroductionCfgDataHelper.Instance.Get(curSelectId);
            if (tGetList != null)
            {
                for (int i = 0; i < tGetList.Count; i++)
                {
                    FateIntroductionTarget item = new FateIntroductionTarget();
                    // Open state is computed once here and cached on the entry; the list row and
                    // its button use this cached value, so progress made while the popup is open
                    // is not reflected until the next show.
                    item.isOpenTarget = CheckThisTargetIsOpen(tGetList[i]);
                    item.curTargeFateIntroduction = tGetList[i];
                    curSelectIconTargetList.Add(item);
                }
                // List.Sort is not stable, so open entries come first but their order relative to
                // each other, and among locked ones, is not guaranteed to follow the config order.
                curSelectIconTargetList.Sort((FateIntroductionTarget a, FateIntroductionTarget b) =>
                {
                    int result = b.isOpenTarget.CompareTo(a.isOpenTarget);
                    if (result != 0)
                    {
                        return result;
                    }
                    return 0;
                });
            }
            // The list is cleared and refreshed even when no obtain entries exist, so an id
            // without config shows an empty list rather than stale rows.
            targetListView.Refresh(0, curSelectIconTargetList.Count);


            //获取缘分获取途径确定
            atlasHandBookFate = AtlasFateCfgDataHelper.Instance.Get(tItemType, curSelectId);
            // Assumes a config row exists for every type and id pair; a null result throws here
            // after the obtain list has already been refreshed.
            fateListView.Refresh(0, atlasHandBookFate.related_ids_.Count);
        }
        /// <summary>
        /// Finds the chapter owning this battle by scanning every battle of every chapter; returns
        /// empty when no chapter holds it, which callers treat as a missing scene.
        /// </summary>
        private string GetChapterIndexName(MissionBattleData missionBattleData)
        {
            // Walks chapters and their battles in enumeration order and stops at the first battle
            // whose id matches the mission's battle number.
            var a = ChapterCfgHelper.Instance.ChaptersData.GetEnumerator();
            while (a.MoveNext())
            {
                var b = a.Current.Value.battles_data_.GetEnumerator();
                while (b.MoveNext())
                {
                    if (b.Current.Value.battle_id_ == missionBattleData.battle_no_)
                    {
                        // Remove the chapter number from the index.
                        string chapterName = a.Current.Value.chapter_index_name_;
                        // Expects the index name to contain a "]"; the text after the first one is
                        // returned, and without any "]" indexing [1] throws.
                        string[] splits = Regex.Split(chapterName, "]");
                        return splits[1];
                    }
                }
            }
            return string.Empty;
        }

        private string GetTargetDesStr(FateIntroduction fateintroduction)
        {
            string result = string.Empty;
            // target_type_ selects the wording; types 0 to 13 are handled and any other value
            // returns an empty string.
            if (fateintroduction.target_type_ == 0)  //关卡场景
            {
                MissionBattleData msn;
                msn = new MissionBattleData();
                // The result of TryGetValue is ignored: on a miss msn becomes default, so a
                // missing id still indexes battleList with a default battle_index.
                ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)fateintroduction.related_data_, out msn);
                // Getting battle data here directly from the index.
                BattleCfgData battleCfg = ChapterCfgHelper.Instance.battleList[msn.battle_index];
                // Only elite and normal battles produce text; any other battle type leaves the
                // result empty.
                if (msn.types_ == BattleLevelTypes.ELITE)
                {
                    int tSelectEliteIndex = -1;
                    for (int j = 0; j < battleCfg.elite_level_.Count; j++)
                    {
                        if (battleCfg.elite_level_[j].scene_id_ == fateintroduction.related_data_)
                        {
                            // Stored one-based for display; stays -1 when the scene is not among
                            // this battle's elite levels.
                            tSelectEliteIndex = (j + 1);
                            break;
                        }
                    }

                    // Looks up the chapter index name; an empty result leads to the "no such
                    // scene" text with the raw scene id.
                    string chapterIndexName = GetChapterIndexName(msn);
                    if(chapterIndexName != string.Empty)
                    {
                        //精英关卡 环 比武 +"第X环" 
                        result = string.Format(Localization.Get("FateIntroduction_DailyLevelDesc"), "精英关卡", chapterIndexName.Substring(1, 1), battleCfg.battle_name_, tSelectEliteIndex);
                    }
                    else
                    {
                        result = "无此场景" + fateintroduction.related_data_;
                    }
                }
                else if (msn.types_ == BattleLevelTypes.NORMAL)
                {
                    int tSelectNormalIndex = -1;
                    for (int j = 0; j < battleCfg.normal_level_.Count; j++)
                    {
                        if (battleCfg.normal_level_[j].scene_id_ == fateintroduction.related_data_)
                        {
                            tSelectNormalIndex = (j + 1);
                            break;
                        }
                    }

                    string chapterIndexName = GetChapterIndexName(msn);
                    if (chapterIndexName != string.Empty)
                    {
                        //普通关卡 环 普通 +"第X环" 
                        result = string.Format(Localization.Get("FateIntroduction_DailyLevelDesc"), "普通关卡", chapterIndexName.Substring(1, 1), battleCfg.battle_name_, tSelectNormalIndex);
                    }
                    else
                    {
                        result = "无此场景" + fateintroduction.related_data_;
                    }
                }
            }
            else if (fateintroduction.target_type_ == 1) //英雄挑战
            {
                HeroMissionInfo tHeroMssInfo = null;
                // Scans every hero mission without breaking, so if several share the scene number
                // the last one wins.
                ChapterCfgHelper.Instance.hero_missions_.Begin();
                while (ChapterCfgHelper.Instance.hero_missions_.Next())
                {
                    if (fateintroduction.related_data_ == ChapterCfgHelper.Instance.hero_missions_.Value.scene_no_)
                    {
                        tHeroMssInfo = ChapterCfgHelper.Instance.hero_missions_.Value;
                    }
                }
                // With no hero mission for this scene number, the error is logged and a short
                // error string with the id is shown instead of a description.
                if (tHeroMssInfo == null)
                {
                    DebugHelper.Log("緣分引导配档错误，沒有找到此英雄关卡ID：" + fateintroduction.related_data_);
                    return "Error:" + fateintroduction.related_data_;
                }
                // The hero mission's name fills the localized template.
                result = string.Format(Localization.Get("FateIntroduction_HeroLevelDesc"), tHeroMssInfo.name_);
            }
            else if (fateintroduction.target_type_ == 2) //英雄兑换商店
            {
                //获取国家科技界面（国战的英雄商店）
                result = Localization.Get("FateIntroduction_HeroChallengeDesc");
            }
            else if (fateintroduction.target_type_ == 3) //赌坊
            {
                result = Localization.Get("FateIntroduction_GambleShopDesc");
            }
            else if (fateintroduction.target_type_ == 4) //掠夺
            {
                result = Localization.Get("FateIntroduction_RobberyDesc");
            }
            else if (fateintroduction.target_type_ == 5) //拼酒
            {
                result = string.Format(Localization.Get("FateIntroduction_DrinkingDesc"));
            }
            else if (fateintroduction.target_type_ == 6) //苍龙塔
            {
                result = Localization.Get("FateIntroduction_DragonTowerDesc");
            }
            else if (fateintroduction.target_type_ == 7) //宝箱开出
            {
                // For chest routes related_data_ is an item id, and the item's configured name
                // fills the template.
                ItemCfgDataHelper tItemHelper = ItemCfgHelper.Instance.Get(fateintroduction.related_data_);
                result = string.Format(Localization.Get("FateIntroduction_ChestDesc"), tItemHelper.data.name_);
            }
            else if (fateintroduction.target_type_ == 8) //vip礼包
            {
                // related_data_ is inserted into the template as a raw number.
                result = string.Format(Localization.Get("FateIntroduction_VipGiftPackageDesc"), fateintroduction.related_data_);
            }
            else if (fateintroduction.target_type_ == 9) //签到活动礼包
            {
                result = string.Format(Localization.Get("FateIntroduction_SignGiftPackageDesc"), fateintroduction.related_data_);
            }
            else if (fateintroduction.target_type_ == 10) //商城购买
            {
                result = Localization.Get("FateIntroduction_GameShopDesc");
            }
            else if (fateintroduction.target_type_ == 11) //商城礼包购买
            {
                ItemCfgDataHelper tItemHelper = ItemCfgHelper.Instance.Get(fateintroduction.related_data_);
                result = string.Format(Localization.Get("FateIntroduction_BuyGiftPackageDesc"), tItemHelper.data.name_);
            }
            else if (fateintroduction.target_type_ == 12) //皇榜任务
            {
                result = Localization.Get("FateIntroduction_EmperorTaskDesc");
            }
            else if (fateintroduction.target_type_ == 13) //秘宝商店
            {
                result = Localization.Get("FateIntroduction_SecretShopDesc");
            }
            return result;
        }
        /// <summary>
        /// Decides whether an obtain route is reachable for the local player; types 2 and 7 to 12
        /// are always open, unknown types and hero-level battles fall through to false.
        /// </summary>
        private bool CheckThisTargetIsOpen(FateIntroduction fateintroduction)
        {
            // The local player is fetched once and used by the function-unlock checks of types 3,
            // 4, 5, 6 and 13.
            LocalPlayer lp = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (fateintroduction.target_type_ == 0)  //关卡场景
            {
                // Same scene-to-mission lookup as in GetTargetDesStr, so both agree on which
                // battle a scene belongs to.
                MissionBattleData msn;
                msn = new MissionBattleData();
                ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)fateintroduction.related_data_, out msn);
                BattleCfgData battleCfg = ChapterCfgHelper.Instance.battleList[msn.battle_index];
                // A battle whose open flag is 0 is reported as locked before any player record is
                // checked.
                if (battleCfg.open_flag_ == 0)
                {
                    DebugHelper.Log("此战役在此版本中没有被开启");
                    return false;
                }
                FullPlayerInfo playerInfo = lp.FullPlayerData;
                MissionRecord missionRecord = null;
                // Player progress is keyed by battle number; no record means the battle has never
                // been entered, so the route stays locked.
                playerInfo.mission_track_.mission_data_.TryGetValue(msn.battle_no_, out missionRecord);
                if (missionRecord == null)
                {
                    DebugHelper.Log("没有找到此战役所对应的过关记录信息：此战役没有被开启");
                    return false;
                }
                int tSelectIndex = -1;
                if (msn.types_ == BattleLevelTypes.ELITE)
                {
                    // Elite levels require every normal level of the battle to be cleared;
                    // comparing counts assumes the record holds one entry per cleared normal
                    // level.
                    if (battleCfg.normal_level_.Count != missionRecord.level_general_.Count)
                    {
                        DebugHelper.Log("此关卡是精英关卡，但是普通关卡未全部通过，无法开启");
                        return false;
                    }
                    DebugHelper.Log("对精英场景的成绩进行处理:已通过关卡数 = " + missionRecord.level_elite_.Count);

                    // Finds the zero-based position of the scene among this battle's elite levels.
                    for (int j = 0; j < battleCfg.elite_level_.Count; j++)
                    {
                        if (battleCfg.elite_level_[j].scene_id_ == fateintroduction.related_data_)
                        {
                            tSelectIndex = j;
                            break;
                        }
                    }
                    if (tSelectIndex == -1)
                    {
                        DebugHelper.Log("精英关卡中：未能在此战役中找到此关卡ID");
                        return false;
                    }
                    // tSelectIndex is zero-based and level_elite_.Count is the number cleared, so
                    // index n is open once n earlier levels are done, e.g. 2 cleared opens indices
                    // 0 to 2.
                    if (tSelectIndex <= missionRecord.level_elite_.Count)
                    {
                        return true;
                    }
                    else
                    {
                        DebugHelper.Log("精英关卡中：此关卡前面还有未开启或者未过关的关卡，所以不能开启");
                    }
                }
                else if (msn.types_ == BattleLevelTypes.NORMAL)
                {
                    // Finds the zero-based position of the scene among this battle's normal
                    // levels.
                    for (int j = 0; j < battleCfg.normal_level_.Count; j++)
                    {
                        if (battleCfg.normal_level_[j].scene_id_ == fateintroduction.related_data_)
                        {
                            tSelectIndex = j;
                            break;
                        }
                    }
                    // Unlike the elite branch, a scene not found here leaves tSelectIndex at -1,
                    // which is always <= Count and so reports the route as open.
                    if (tSelectIndex <= missionRecord.level_general_.Count)
                    {
                        return true;
                    }
                    else
                    {
                        DebugHelper.Log("普通关卡中：此关卡前面还有未开启或者未过关的关卡，所以不能开启");
                    }
                }
                else if (msn.types_ == BattleLevelTypes.HERO)
                {
                    // Hero-type battles are only logged and fall through to the final false, so
                    // they show as locked.
                    DebugHelper.Log("对英雄关卡场景的成绩进行处理");
                }
            }
            else if (fateintroduction.target_type_ == 1) //英雄挑战
            {
                HeroMissionInfo tHeroMssInfo = null;
                ChapterCfgHelper.Instance.hero_missions_.Begin();
                while (ChapterCfgHelper.Instance.hero_missions_.Next())
                {
                    if (fateintroduction.related_data_ == ChapterCfgHelper.Instance.hero_missions_.Value.scene_no_)
                    {
                        tHeroMssInfo = ChapterCfgHelper.Instance.hero_missions_.Value;
                    }
                }
                if (tHeroMssInfo == null)
                {
                    DebugHelper.Log("緣分引导配档错误，沒有找到此英雄关卡ID：" + fateintroduction.related_data_);
                    return false;
                }
                // Reads the star total from the provider's full player data, not from lp.
                int stars_count = DataProvider.LocalFullPlayerData.mission_track_.stars_count_;
                // Open once the player's total stars reach the mission's requirement; equal counts
                // as enough.
                if (tHeroMssInfo.need_stars_ > stars_count)
                {
                    return false;
                }
                return true;
            }
            else if (fateintroduction.target_type_ == 2) //英雄兑换商店
            {
                return true;    //有没有兑换道具，都是开启的
            }
            else if (fateintroduction.target_type_ == 3) //赌坊
            {
                // Each function-gated type maps to one GameFunctionTypes flag and is open exactly
                // when the player has that function enabled.
                return lp.IsGameFunctionEnable(GameFunctionTypes.BATTLE_FIELD);
            }
            else if (fateintroduction.target_type_ == 4) //掠夺
            {
                return lp.IsGameFunctionEnable(GameFunctionTypes.ROB);
            }
            else if (fateintroduction.target_type_ == 5) //拼酒
            {
                return lp.IsGameFunctionEnable(GameFunctionTypes.RECRUIT);
            }
            else if (fateintroduction.target_type_ == 6) //苍龙塔
            {
                return lp.IsGameFunctionEnable(GameFunctionTypes.DRAGON_TOWER);
            }
            else if (fateintroduction.target_type_ == 7) //宝箱开出
            {
                return true;    //有没有开出宝箱，都可以点击，进去直接开出就可以了
            }
            else if (fateintroduction.target_type_ == 8) //vip礼包
            {
                return true;    //有没有购买礼包，都可以点击，进入直接购买
            }
            else if (fateintroduction.target_type_ == 9) //签到活动礼包
            {
                return true;    //有没有签到，都可以点击，进入直接签到
            }
            else if (fateintroduction.target_type_ == 10) //商城购买
            {
                return true;    //有没有购买道具，都可以点击，进入直接购买
            }
            else if (fateintroduction.target_type_ == 11) //商城礼包购买
            {
                return true;    //有没有购买礼包，都可以点击，进入直接购买
            }
            else if (fateintroduction.target_type_ == 12) //皇榜任务
            {
                return true;    //都可以点击去开始，从而开启缘分和英雄
            }
            else if (fateintroduction.target_type_ == 13)//秘宝商店
            {
                return lp.IsGameFunctionEnable(GameFunctionTypes.SECRET_COMMODITY);
            }
            return false;
        }


        /// <summary>
        /// Row binder for targetListView; index is the row position in the sorted
        /// curSelectIconTargetList, and returning true lets the list show the row.
        /// </summary>
        private bool FillTargetData(UIListView sender, GameObject go, int index)
        {
            AtlasTargetTemplate tTargetTemplate = go.GetComponent<AtlasTargetTemplate>();
            bool result = curSelectIconTargetList[index].isOpenTarget;
            // The lock overlay and the jump marker are set as opposites so exactly one of them is
            // visible per row.
            tTargetTemplate.lockObj.SetActive(!result);
            tTargetTemplate.skipTexture.SetActive(result);
            // Locked rows get their button collider disabled so only unlocked routes can be
            // clicked to jump.
            if (result == false)
            {
                tTargetTemplate.skipBtn.collider.enabled = false;
            }
            else
            {
                tTargetTemplate.skipBtn.collider.enabled = true;
            }
            // The description is rebuilt each time a row is bound, so GetTargetDesStr runs on
            // every refresh of that row.
            tTargetTemplate.desLabel.text = GetTargetDesStr(curSelectIconTargetList[index].curTargeFateIntroduction);
            return true;
        }

        /// <summary>
        /// Row binder for fateListView; index selects an id from atlasHandBookFate.related_ids_,
        /// whose count RefreshData passed to Refresh.
        /// </summary>
        private bool FillFateData(UIListView sender, GameObject go, int index)
        {
            AtlasFateTemplate tFateTamplate = go.GetComponent<AtlasFateTemplate>();
            ServantItemData sit = new ServantItemData();
            sit.class_id_ = (short)atlasHandBookFate.related_ids_[index];
            // The icon is bound to this window first, then drawn as a hero from the related id and
            // switched to show its fate marker.
            tFateTamplate.fateIcon.SetWindow(this);
            tFateTamplate.fateIcon.ShowServantInfo(sit, 0);
            tFateTamplate.fateIcon.ShowFate(true);
            return true;
        }


        /// <summary>
        /// Opens the screen for the chosen route, then always hides this popup, including for
        /// unknown types that open nothing.
        /// </summary>
        private void OnClickTargetButton(GameObject obj, int index)
        {
            // related_data_ means something different per type: a scene id for type 0, a scene
            // number for type 1, an item id for types 7 and 11, and it is passed on as the window
            // argument for most other types.
            int tGetTarget = curSelectIconTargetList[index].curTargeFateIntroduction.related_data_;
            switch (curSelectIconTargetList[index].curTargeFateIntroduction.target_type_)
            {
                case 0: //关卡场景
                    DebugHelper.Log("跳转到关卡掉落:关卡ID = " + curSelectIconTargetList[index].curTargeFateIntroduction.related_data_);
                    MissionBattleData msn = new MissionBattleData();
                    // The scene id is cast to short for the mission lookup, matching
                    // GetTargetDesStr and CheckThisTargetIsOpen.
                    ChapterCfgHelper.Instance.missiondataList.TryGetValue((short)tGetTarget, out msn);
                    // The mission window is shown first so the stage popup for the exact scene
                    // opens over it.
                    UIManager.Show<MissionSelectWindow>(msn.battle_index, (int)msn.types_);
                    UIManager.Show<MissionSelectPopUpWindow>((short)tGetTarget);
                    break;
                case 1: //英雄挑战
                    DebugHelper.Log("跳转到英雄关卡掉落:" + tGetTarget);
                    UIManager.Show<HeroMissionSelectWindow>(tGetTarget);
                    break;  
                case 2: //英雄兑换商店
                    DebugHelper.Log("跳转到英雄挑战兑换:" + tGetTarget);
                    UIManager.Show<HeroShopWindow>(tGetTarget);
                    break;
                case 3: //赌坊
                    DebugHelper.Log("跳转到擂台（赌斗）兑换商店:" + tGetTarget);
                    UIManager.Show<PvpShopWindow>(tGetTarget);
                    break;
                case 4: //掠夺
                    DebugHelper.Log("跳转到掠夺:" + tGetTarget);
                    // The robbery route opens its window with no argument, so tGetTarget is only
                    // logged.
                    UIManager.Show<HegemonyWindow>();
                    break;
                case 5: //拼酒
                    DebugHelper.Log("跳转到拼酒（招募）:" + tGetTarget);
                    // Recruiting is reached by raising an event rather than opening a window here.
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.FLUSH_RECRUIT);
                    break;
                case 6: //苍龙塔
                    DebugHelper.Log("跳转到苍龙塔:" + tGetTarget);
                    // The tower route opens the activity window on the defend activity, and type 9
                    // uses the same window with the sign-in activity.
                    UIManager.Show<ActivityWindow> ((short)ActivityType.DefendActivity);
                    break;
                case 7: //宝箱开出
                    DebugHelper.Log("跳转到宝箱开出:" + tGetTarget);
                    UIManager.Show<ShopWindow>(tGetTarget);
                    break;
                case 8: //vip礼包
                    DebugHelper.Log("跳转到VIP礼包:" + tGetTarget);
                    UIManager.Show<VipWindow>(tGetTarget);
                    break;
                case 9: //签到活动礼包
                    DebugHelper.Log("跳转到签到礼包:" + tGetTarget);
                    UIManager.Show<ActivityWindow> ((short)ActivityType.SignActivity);
                    break;
                case 10: //商城购买
                    DebugHelper.Log("跳转到商城购买:" + tGetTarget);
                    // General shop purchases open the normal shop on its first page and ignore
                    // tGetTarget, unlike types 7 and 11, which pass it to ShopWindow.
                    UIManager.Show<ShopWindow>((sbyte)ShopType.ST_NORMAL, 0);
                    break;
                case 11: //商城礼包购买
                    DebugHelper.Log("跳转到礼包购买:" + tGetTarget);
                    UIManager.Show<ShopWindow>(tGetTarget);
                    break;
                case 12: //皇榜任务
                    DebugHelper.Log("跳转到皇榜任务:" + tGetTarget);
                    UIManager.Show<EmperorTaskWindow>(tGetTarget);
                    break;
                case 13: //秘宝商店
                    DebugHelper.Log("跳转到秘宝商店:" + tGetTarget);
                    // Set before raising the event so the mystery shop opens on that tab when it
                    // handles the enter event.
                    MysteryShopWindow._index = 2;
                    //这里获取上次刷新的时刻
                    long curUpdateTime = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, curUpdateTime);
                    break;
                default:
                    break;
            }
            UIManager.Hide<AtlasPopUpWindow>();
        }
    }
}
