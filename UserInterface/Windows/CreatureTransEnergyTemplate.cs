/*
 * Previews and requests a transfer of one servant's experience and training into another.
 * RefreshData stores the receiving servant in inheritServantData and rebuilds servantList with
 * eligible sources; clicking a row stores the source in currentSelectServant. Choosing or clearing
 * a source, or choosing a type through OnUnSelectTransType, runs UpdataConsequentInfo. That method
 * recomputes item counts, costs and the predicted level, and may record a shortage in transError.
 * OnClickTransBtn checks for a source and for level room, shows a tip for any error, and otherwise
 * raises UiEventTypes.TRANSENERGY through UiEventsDispatcher.
 */
using System;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using UnityEngine;
using GameObj;
using GameObj.Assistant;
using GameObj.Configs;
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/CreatureTransEnergyTemplate")]
    internal class CreatureTransEnergyTemplate : UIDataSource
    {
        [SerializeField]
        private UIListView m_UIListView = null;
        [SerializeField]
        private UILabel selectServantNameLabel = null;
        [SerializeField]
        private GameObject transServantIcon = null;
        [SerializeField]
        private GameObject inheritServantIcon = null;
        [SerializeField]
        private UILabel inheritServantNameLabel = null;
        [SerializeField]
        private UIEventDispatcher defaultSelectTransType = null;
        /// <summary>
        /// Dispatcher whose object shows the currently selected transfer type; when another type is
        /// chosen, it is hidden and its paramGo is shown again.
        /// </summary>
        private UIEventDispatcher beforeSelectTransType = null;
        [SerializeField]
        private UILabel inheritExpGetLabel = null;
        [SerializeField]
        private UILabel inheritLvBeforeLabel = null;
        [SerializeField]
        private UILabel inheritLvAfterLabel = null;
        [SerializeField]
        private UILabel playerGetGemsLabel = null;
        [SerializeField]
        private UILabel playerGetKillLabel = null;
        [SerializeField]
        private UILabel playerGetTrainLabel = null;
        [SerializeField]
        private UILabel playerMoneyLabel = null;
        [SerializeField]
        private List<UILabel> transTypeBtnCountLabel = new List<UILabel>();
        /// <summary>
        /// Candidate source servants in display order. List rows index into it, so it must be
        /// rebuilt before the list view is refreshed.
        /// </summary>
        private List<ServantItemData> servantList = new List<ServantItemData>();
        private ServantItemData currentSelectServant = null;
        private ServantItemData inheritServantData = null;
        /// <summary>
        /// Its integer value indexes servant_transpower_data in UpdataConsequentInfo, so it must
        /// stay within that list.
        /// </summary>
        private TransType transType = TransType.OrdinaryTrans;
        /// <summary>
        /// Null means nothing blocks the transfer; any other value stays until RefreshData or
        /// UpdataConsequentInfo resets it.
        /// </summary>
        private TransError transError = TransError.Null;

        public void Init()
        {
            // Init must run before RefreshData because it hooks the selection and binding
            // callbacks; calling it again would add them a second time.
            m_UIListView.selectItemEvent += OnClickListViewItem ;
            m_UIListView.dataBinder += this.FillBindData;   
            
            UIGridItem[] gricItemGroup = transServantIcon.GetComponentsInChildren<UIGridItem>(true);
            if(gricItemGroup[0]!=null)
            {
                // Slot 0 of the source icon gets the cancel handler, so tapping the chosen source
                // clears the choice.
                gricItemGroup[0].Solt = 0;
                gricItemGroup[0].onClickEvent += OnClickCancelSelectServantIcon;
            }

            m_UIListView.Refresh(0,servantList.Count);
        }
        public void Show(bool flag)
        {
            if(gameObject.activeSelf != flag)        
                gameObject.SetActive(flag);
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshData(ServantItemData servantdata)
        {
            // A null servant leaves the panel as it was.
            if (servantdata == null)
                return;
            // The inheritor is stored before the list is rebuilt. GetServantList excludes it by
            // guid, and UpdataConsequentInfo, reached through CancelSelectSavantItem, reads its
            // level.
            inheritServantData = servantdata;

            servantList.Clear();
            servantList.AddRange(GetServantList( servantdata));

            m_UIListView.Refresh(0,servantList.Count);


            UIGridItem[] gricItemGroup = inheritServantIcon.GetComponentsInChildren<UIGridItem>(true);
            if (gricItemGroup[0] != null)
            {
                gricItemGroup[0].SetWindow(UIManager.Window<ServantInfoWindow>());
                gricItemGroup[0].ShowServantInfo(servantdata, 0);
            }

            ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(servantdata.class_id_);
            var color = ColorCfgHelper.Instance.GetQualityColor((short)cfg.quality_);
            if (inheritServantNameLabel != null)
            {
                inheritServantNameLabel.text = color + cfg.name_ +" +"+servantdata.gradation_;
            }
            //刷新传送类型的选择
            if (beforeSelectTransType != null && beforeSelectTransType != defaultSelectTransType)
            {
                beforeSelectTransType.gameObject.SetActive(false);
                beforeSelectTransType.paramGo.SetActive(true);
                defaultSelectTransType.gameObject.SetActive(true);
                defaultSelectTransType.paramGo.SetActive(false);
            }
            beforeSelectTransType = defaultSelectTransType;
            transType = TransType.OrdinaryTrans;
            transError = TransError.Null;
            // Ends by clearing any previous source, which also refreshes all cost labels for the
            // new inheritor.
            CancelSelectSavantItem();

        }
        /// <summary>
        /// 判断继承者是否能被传功
        /// </summary>
        private bool isInheritServantCanTrans()
        {
            // The cap is the player's level times servant_float_level_, truncated. Example: factor
            // 1.5 and player level 40 give 60, and the inheritor can still take a transfer only if
            // reaching level 60 needs more total experience than it already has.
            int limitLevel = (int)(GlobalConstCfgHelper.Instance.servant_float_level_ * DataProvider.LocalFullPlayerData.level_);
            long inheritServantAllExp = GameObj.Configs.LevelExpCfgHelper.Instance.GetServantAllExpFromLevel((short)limitLevel , inheritServantData);
            if(inheritServantAllExp>CalcFunctionHelper.Instance.GetServantAllExp(inheritServantData))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 监听到选定传功者
        /// </summary>
        private void OnClickListViewItem(GameObject go, int index)
        {
            bool currentlySelected = false;
            // Clicking the index the list reports as selected while a source is chosen acts as a
            // toggle and clears the choice.
            if (m_UIListView.SelectIndex == index && currentSelectServant!=null)
            {
                currentlySelected = true;
            }
            if (!currentlySelected)
            {
                currentSelectServant = servantList[index];
                if (currentSelectServant != null)
                {
                    //刷新选中的传功信息                    
                    ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(currentSelectServant.class_id_);
                    var color = ColorCfgHelper.Instance.GetQualityColor((short)cfg.quality_);
                    selectServantNameLabel.text = color + cfg.name_ + " +" + currentSelectServant.gradation_;
                    UIGridItem[] gricItemGroup = transServantIcon.GetComponentsInChildren<UIGridItem>(true);
                    if (gricItemGroup[0] != null)
                    {
                        gricItemGroup[0].SetWindow(UIManager.Window<ServantInfoWindow>());
                        gricItemGroup[0].ShowServantInfo(currentSelectServant, 0);
                    }
                }
                // The whole list is refreshed so FillBindData moves the highlight to the new row;
                // then the costs and the predicted level are recomputed.
                m_UIListView.Refresh();
                UpdataConsequentInfo();
            }
            else
            {
                CancelSelectSavantItem();
            }
        }
        private bool FillBindData(UIListView sender, GameObject obj, int index)
        {
            DebugHelper.Log("数据填充"+index);
            TransEnergyListItemProvider itemProvider = obj.GetComponent<TransEnergyListItemProvider>();   
            ServantItemData curData = servantList[index];
            ServantAttrCfg config = ServantCfgHelper.Instance.GetAttrCfg(curData.class_id_);

            bool currentlySelected = false;  
            // Selection is by reference, so a row is highlighted only while servantList holds the
            // same object that is stored in currentSelectServant.
            if(currentSelectServant!=null && currentSelectServant == curData)
            {
                currentlySelected = true;            
            }
            itemProvider.statusSelect.SetActive(currentlySelected);
            itemProvider.statusUnSelect.SetActive(!currentlySelected);
            itemProvider.statusBackgroundSelect.SetActive(currentlySelected);
            itemProvider.statusBackgroundUnSelect.SetActive(!currentlySelected);

            var color = ColorCfgHelper.Instance.GetQualityColor((short)config.quality_);
            itemProvider.nameLabel.text = color + config.name_ + " +" + curData.gradation_;

            ServantInfoWindow.ShowStar(curData.grade_,itemProvider.starList);

            // The quality sprite name is the fixed prefix followed by the quality number.
            var qualityValue = "T_UI_Text_3" + config.quality_.ToString(); 
            itemProvider.qualitySprite.spriteName = qualityValue;

            UIGridItem[] gricItemGroup = itemProvider.servantIcon.GetComponentsInChildren<UIGridItem>(true);
            gricItemGroup[0].SetWindow(UIManager.Window<ServantInfoWindow>());
            if (gricItemGroup[0] != null)
            {
                gricItemGroup[0].ShowServantInfo(curData, 0);
                gricItemGroup[0].Num = "Lv." + curData.level_.ToString();
                gricItemGroup[0].ShowNum(true);
            }

            return true;

        }
        /// <summary>
        /// 监听到取消选定传功者
        /// </summary>
        private void OnClickCancelSelectServantIcon(int index)
        {
            CancelSelectSavantItem();
            DebugHelper.Log("点击取消"+index);
        }


        /// <summary>
        /// 填充列表，可供选择的，过滤不予选择的。
        /// </summary>
        private List<ServantItemData> GetServantList(ServantItemData data)
        {
            FullPlayerInfo lp = DataProvider.LocalFullPlayerData;
            List<ServantItemData> tempList = new List<ServantItemData>();
            // The servant bag keeps its servants by guid.
            tempList.AddRange(lp.servant_bag_data_.items_.Values);


            // A candidate must not be the inheritor, must not have status SERVANT_FIGHTTING or
            // SERVANT_ASSIST, must have some total experience, and must not defend any hegemony
            // building.
            List<ServantItemData> newTempList = new List<ServantItemData>();
            for (int i = 0; i < tempList.Count; i++)
            {
                bool zeroExp = CalcFunctionHelper.Instance.GetServantAllExp(tempList[i]) == 0;
                //不能是自身，不能上阵，不能出征，不能经验<=0，不能是霸主军团英雄
                if (tempList[i].guid_!= inheritServantData.guid_ && tempList[i].status_ != (sbyte)GameCommon.ServantStatus.SERVANT_FIGHTTING && tempList[i].status_ != (sbyte)GameCommon.ServantStatus.SERVANT_ASSIST && !zeroExp && !IsHegemonyHero(tempList[i].guid_))
                {
                    newTempList.Add(tempList[i]);
                }
            }

            // Orders by level descending, then quality ascending, then guid ascending. Example:
            // levels 30 and 20 put the level 30 servant first, and at equal level a quality 2
            // servant comes before a quality 3 one.
            newTempList.Sort(delegate (ServantItemData x, ServantItemData y)
            {
                int ret1 = y.level_.CompareTo(x.level_);
                int ret2 = x.quality_.CompareTo(y.quality_);
                int ret3 = x.guid_.CompareTo(y.guid_);
                if (ret1 != 0)
                {
                    return ret1;
                }
                if (ret2 != 0)
                {
                    return ret2;
                }
                if (ret3 != 0)
                {
                    return ret3;
                }
                return 0;
            });

            return newTempList;
        }
        private bool IsHegemonyHero(long guid)
        {
            // Walks every hegemony building's defend_servants_ and stops at the first guard with
            // this guid. It returns false when none matches or there are no buildings.
            Map<sbyte, HegemonyBuildData> hegemony_builds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
            hegemony_builds.Begin();
            while (hegemony_builds.Next())
            {
                HegemonyBuildData buildData = hegemony_builds.Value;
                buildData.defend_servants_.Begin();
                while (buildData.defend_servants_.Next())
                {
                    ServantGuardData guardData = buildData.defend_servants_.Value;
                    if (guid == guardData.guid_)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 取消已经选中的类型
        /// </summary>
        private void CancelSelectSavantItem()
        {          
            UIGridItem[] gricItemGroup = transServantIcon.GetComponentsInChildren<UIGridItem>(true);
            if (gricItemGroup[0] != null)
            {
                gricItemGroup[0].SetWindow(UIManager.Window<ServantInfoWindow>());
                gricItemGroup[0].ShowServantInfo(null,0);
            }
            selectServantNameLabel.text = "";
            // The list is refreshed only when something was selected, to clear its highlight; the
            // cost labels are recomputed either way.
            if(currentSelectServant!=null)
            {           
                currentSelectServant = null;
                m_UIListView.Refresh();
            }
            UpdataConsequentInfo();
        }

        /// <summary>
        /// Sets the select mode.
        /// </summary>
        private void OnSelectTransType(UIEventDispatcher sender)
        {
            // Ignores the already selected type's dispatcher. For any other sender only the look
            // is swapped, and transType and the costs are unchanged.
            if (beforeSelectTransType == sender)
            {
                return;
            }
            sender.gameObject.SetActive(false);
            sender.paramGo.SetActive(true);
        }

        /// <summary>
        /// Sets the select mode.
        /// </summary>
        private void OnUnSelectTransType(UIEventDispatcher sender)
        {
            // paramStr must parse as an int naming a TransType whose value indexes
            // servant_transpower_data; int.Parse throws on anything else.
            transType = (TransType) int.Parse(sender.paramStr);
            //做选中表现
            sender.gameObject.SetActive(false);
            sender.paramGo.SetActive(true);
            if (beforeSelectTransType != null)
            {
                beforeSelectTransType.gameObject.SetActive(false);
                beforeSelectTransType.paramGo.SetActive(true);
            }
            // The selected look is now sender.paramGo's dispatcher, so the next choice hides it
            // and shows its paramGo in turn.
            beforeSelectTransType = sender.paramGo.GetComponent<UIEventDispatcher>();
            UpdataConsequentInfo();
        }
        /// <summary>
        /// 点击传功操作
        /// </summary>
        private void OnClickTransBtn(UIEventDispatcher sender)
        {
            // The checks override one another in order. A shortage recorded by
            // UpdataConsequentInfo is replaced by NotSelectTrans, and both are replaced by
            // DontTrans, so whichever was written last decides the tip.
            if(currentSelectServant == null)
            {
                transError = TransError.NotSelectTrans;
            }
            if(!isInheritServantCanTrans())
            {
                transError = TransError.DontTrans;
            }
            if(transError != TransError.Null)
            {
                switch(transError)
                {
                    case TransError.NotSelectTrans:
                        FlyTipsWindow.PushFlyTips("未选择散功者，不能传功");
                        break;
                    case TransError.TransItemNotEnough:
                        FlyTipsWindow.PushFlyTips("所需物品不足，不能传功");
                        break;
                    case TransError.DontTrans:
                        FlyTipsWindow.PushFlyTips("继承者不能再接受传功了");
                        break;
                }
                return;
            }
            if(currentSelectServant!=null)
            {
                // Sends the inheritor guid, the source guid and the type as an int, in that order,
                // to the handler registered for TRANSENERGY; with none registered, nothing
                // happens.
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.TRANSENERGY,inheritServantData.guid_,currentSelectServant.guid_,(int)transType);
            }
        }
        /// <summary>
        /// 刷新相应信息
        /// </summary>
        private void UpdataConsequentInfo()
        {
            // Starts from no error, then flags TransItemNotEnough when the item for the current
            // type is missing.
            transError = TransError.Null;
            ServantMiscCfg miscCfg = ServantCfgHelper.Instance.servant_misc_cfg_;
            var color = ColorCfgHelper.Instance.Get("条件不足");
            //一类传功培养所需条件
            for (int i = 0; i<miscCfg.servant_transpower_data.Count;i++)
            {
                // Each configured type needs one item. Its label shows the name and 1/owned count,
                // with the shortage colour inserted when none is owned, so transTypeBtnCountLabel
                // needs at least as many labels as there are configured types.
                String name = ItemCfgHelper.Instance.Get(miscCfg.servant_transpower_data[i].item_id).data.name_;
                int count = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(miscCfg.servant_transpower_data[i].item_id);
                if(count>=1)
                    transTypeBtnCountLabel[i].text = name+" 1/"+count;
                else
                {
                    transTypeBtnCountLabel[i].text = name+color+ " 1/"+ count;
                    if (transType == (TransType)i)
                        transError = TransError.TransItemNotEnough;
                }
            }
            // Without a source, the gains are zero and the inheritor keeps its level. This branch
            // still reads inheritServantData.level_, so RefreshData must have set it.
            if(inheritServantData == null ||currentSelectServant == null)
            {
                inheritExpGetLabel.text = "+0";
                inheritLvBeforeLabel.text = inheritServantData.level_.ToString();
                inheritLvAfterLabel.text = string.Format("→  {0}", inheritServantData.level_);
                playerGetGemsLabel.text = "0";
                playerGetKillLabel.text = "0";
                playerGetTrainLabel.text = "0";
                playerMoneyLabel.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
                return;
            }         
            
            //散功者培养次数
            int ordinaryTrainPoint = 0;
            int goldTrainPoint = 0;
            int ordinaryTrainPoint1 = 0;
            int goldTrainPoint1 = 0;
            int ordinaryTrainPoint2 = 0;
            int goldTrainPoint2 = 0;
            // Ordinary and strengthened training points are summed over the Religious, Master and
            // Enhance records, and a missing record counts as 0.
            if (currentSelectServant.train_record_.ContainsKey((SByte)TrainType.Religious))
            {
                var series = currentSelectServant.train_record_[(SByte)TrainType.Religious];
                ordinaryTrainPoint = series.ordinary_point_;
                goldTrainPoint = series.strengthen_point_;
            }
            if (currentSelectServant.train_record_.ContainsKey((SByte)TrainType.Master))
            {
                var series = currentSelectServant.train_record_[(SByte)TrainType.Master];
                ordinaryTrainPoint1 = series.ordinary_point_;
                goldTrainPoint1 = series.strengthen_point_;
            }
            if (currentSelectServant.train_record_.ContainsKey((SByte)TrainType.Enhance))
            {
                var series = currentSelectServant.train_record_[(SByte)TrainType.Enhance];
                ordinaryTrainPoint2 = series.ordinary_point_;
                goldTrainPoint2 = series.strengthen_point_;
            }
            // Silver is train_item_count_ times all training points, and gems are
            // strengthen_train_cost_ times the strengthened points. Example: 3 ordinary and 2
            // strengthened points with count 10 and cost 50 give silver 50 and gems 100 before the
            // percentages below.
            int ordinaryTrainCount = ordinaryTrainPoint + ordinaryTrainPoint1 + ordinaryTrainPoint2;
            int goldTrainCount = goldTrainPoint + goldTrainPoint1 + goldTrainPoint2;
            //传功所需银两（散功培养）
            short trainItemCount = ServantCfgHelper.Instance.servant_misc_cfg_.train_item_count_;
            //传功所需元宝（金币培养）
            int needGemsCount = ServantCfgHelper.Instance.servant_misc_cfg_.strengthen_train_cost_;
            //传功所需银两值
            int consumeSilverCount = trainItemCount *(ordinaryTrainCount + goldTrainCount);
            //传功所需元宝值
            int consumeGemsCount = needGemsCount * goldTrainCount;
            //传功所需练兵
            int consumeTrainCount = 0;
            
            //培养的总经验
            long trainAllExp = CalcFunctionHelper.Instance.GetServantAllExp(currentSelectServant);
            // Each skill above level 1 adds the items for every earlier level step, so level L
            // costs need_item_count_ times (1 + 2 + … + L−1). Example: a level 4 skill needing 2
            // items gives 2 × 6 = 12.
            foreach(var pair in currentSelectServant.learned_skills_)
            {
                if (pair.Value.skill_level_ <= 1)
                {
                    continue;
                }
                var skillLearnItemCount = SkillLearnCfgHelper.Instance.Get(pair.Key);
                int itemCount = skillLearnItemCount.need_item_count_ ;
                for(int j=1;j<pair.Value.skill_level_;j++)
                {
                    consumeTrainCount += j * itemCount;
                }
            }
            //中间变脸（实际返回比例）
            int fPro = miscCfg.servant_transpower_data[(int)transType].per[1];
            int sPro = miscCfg.servant_transpower_data[(int)transType].per[3];
            int pPro = miscCfg.servant_transpower_data[(int)transType].per[2];
            int tPro = miscCfg.servant_transpower_data[(int)transType].per[0];

            // The per-type percentages are applied with integer division, which truncates: per[0]
            // scales experience, per[1] gems, per[2] silver and per[3] skill items. Example:
            // silver 150 at 33 percent gives 49.
            consumeSilverCount = consumeSilverCount  * pPro / 100;
            consumeGemsCount = consumeGemsCount * fPro / 100;
            consumeTrainCount = consumeTrainCount * sPro / 100;
            trainAllExp = trainAllExp * tPro / 100;
            inheritExpGetLabel.text = "+" + trainAllExp;
            inheritLvBeforeLabel.text = inheritServantData.level_.ToString();
            // The predicted level comes from the inheritor's total experience plus the scaled
            // gain, then is capped at servant_level_up_limit_ for the player's level. Example: a
            // computed 72 with a limit of 60 shows 60.
            int resLvBefore = CalcFunctionHelper.Instance.GetServantLevelFromAllExp(CalcFunctionHelper.Instance.GetServantAllExp(inheritServantData) + trainAllExp, inheritServantData);
            LevelExpCfgData levelExpCfgData = LevelExpCfgHelper.Instance.data_[DataProvider.LocalFullPlayerData.level_];
            int levelUpperlimit = levelExpCfgData.servant_level_up_limit_;
            if (resLvBefore > levelUpperlimit)
            {
                inheritLvAfterLabel.text = string.Format("→  {0}", levelUpperlimit);
            }
            else
            {
                inheritLvAfterLabel.text = string.Format("→  {0}", resLvBefore);
            }
            // The gems figure goes to playerGetGemsLabel, the skill-item figure to
            // playerGetKillLabel and the silver figure to playerGetTrainLabel.
            playerGetGemsLabel.text = consumeGemsCount.ToString();
            playerGetKillLabel.text = consumeTrainCount.ToString();
            playerGetTrainLabel.text = consumeSilverCount.ToString();
            playerMoneyLabel.text = DataProvider.LocalFullPlayerData.silver_money_.ToString();
        }

    }
}
