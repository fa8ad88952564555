/*
 * Builds and shows the emperor task list. On each show, and whenever the local player data marks
 * emperor tasks dirty, it rebuilds a sorted list of EmperorTaskData from the player's active and
 * delivered tasks, and the list view pulls its rows from that list through FillData. Only tasks
 * with a pass-mission condition enter the list. Each row's state (delivered, locked, completed or
 * go-to-target) comes from the task state and the player's mission record. FillData stores the
 * task on the row template, where the submit, move and search handlers read it back, and stores
 * the chosen reward, which the selection handler uses to pick a popup.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameCommon;
using GameData.DataDefs;
using GameObj;
using GameObj.Configs;
using GameObj.Assistant;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/EmperorTaskWindow")]
    public class EmperorTaskWindow : UIWindow
    {
        [SerializeField]
        private UIListView m_listView = null;
        /// <summary>
        /// Rows in display order after sorting. The list is cleared and refilled on each rebuild,
        /// and FillData and the selection handler index it directly by row index.
        /// </summary>
        private List<EmperorTaskData> emperorTaskData = new List<EmperorTaskData>();
        /// <summary>
        /// Id passed to GuideManager on show and hide; it is the string hash of the window name,
        /// computed once per instance.
        /// </summary>
        private int WINDOW_ID = "EmperorTaskWindow".GetHashCode();
        /// <summary>
        /// 初始化窗口数据
        /// </summary>
        protected override bool OnInitialized()
        {
            // Both handlers are attached only when the list view is assigned; FillData supplies
            // each row and the select handler opens the reward popup.
            if (m_listView != null)
            {
                m_listView.dataBinder += FillData;
                m_listView.selectItemEvent += m_listView_selectItemEvent;
            }
            return base.OnInitialized();
        }
        protected override void OnShutdown()
        {
            // Detaches the handlers added in OnInitialized so the list view no longer calls into
            // this window.
            m_listView.dataBinder -= FillData;
            m_listView.selectItemEvent -= m_listView_selectItemEvent;
            base.OnShutdown();
        }
        /// <summary>
        /// 显示前需要更新的数据
        /// </summary>
        protected override void OnPreShow()
        {
            // The list is rebuilt before the base pre-show runs, so the rows are ready when the
            // window appears.
            InitEmperorTaskWindow();
            base.OnPreShow();
        }
        // 更新数据
        protected override void OnUpdate()
        {
            // This is polled every update. While the local player data reports emperor tasks as
            // dirty, the whole list is rebuilt, including the scroll handling in
            // InitEmperorTaskWindow.
            if (DataProvider.LocalPlayerDataMgr != null && DataProvider.LocalPlayerDataMgr.EmperorTaskDirty)
            {
                RefreshTask();
            }
            base.OnUpdate();
        }
        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // The condition value must be a boxed short holding a task number; the unboxing cast
            // throws for any other boxed type, such as an int.
            short completeTaskNo = (short)conditionValue;
            // Only templates currently under the list view are searched, so a task whose row is
            // not instantiated is not found by either loop.
            EmperorTaskTemplate[] items = m_listView.GetComponentsInChildren<EmperorTaskTemplate>();
            // 先跳转页面显示，再查找对应的节点
            for (int index = 0; index < items.Length; index++)
            {
                if (completeTaskNo == items[index].curTaskData.emperor_task_no)
                {
                    // The first pass calls Refresh with the matched template's position among the
                    // children as the start index.
                    m_listView.Refresh(index, emperorTaskData.Count);
                    break;
                }
            }
            for (int index = 0; index < items.Length; index++)
            {
                if(completeTaskNo == items[index].curTaskData.emperor_task_no)
                {
                    // The returned target is the first child of the receive button, and only for a
                    // task that is completed but not yet claimed; any other state yields null.
                    if (items[index].curTaskData.emperor_task_type == EmperorTaskType.COMPLETED)
                    {
                        return items[index].receiveButton.transform.GetChild(0);
                    }
                    else
                        return null;
                }
            }
            return null;
        }
        protected override void OnPostShow()
        {
            // Guide notifications use WINDOW_ID after the window is shown and after it is hidden.
            GuideManager.Instance.OnWindowShow(WINDOW_ID);
            base.OnPostShow();
        }
        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(WINDOW_ID);
            base.OnPostHide();
        }

        /// <summary>
        /// 初始化皇榜任务信息窗口
        /// </summary>
        private void InitEmperorTaskWindow()
        {
            // Steps run in order: gather active tasks, then delivered ones, then sort, then set
            // the scroll position from the request arguments.
            emperorTaskData.Clear();
            var fplayer = DataProvider.LocalFullPlayerData;
            // SetTargetDesc adds a row only when the task has a pass-mission condition, so other
            // tasks never appear in the list.
            foreach (var data in fplayer.emperor_task_datas_.task_states_.Values)
            {
                if (data == null) continue;
                var taskData = new TaskListData(data);
                if (taskData.data_ != null)
                {
                    SetTargetDesc(taskData);
                }
            }
            // 已提交的任务标记为“”
            for (int i = 0; i < fplayer.emperor_task_datas_.delivered_.Count; i++)
            {
                // Delivered tasks only have ids, so each is wrapped in a state with state_ -1,
                // which GetPassNormalMissionTargetLabel turns into RECIVED.
                TaskListData deliveredTask = new TaskListData(new TaskStateInfo() { task_id_ = fplayer.emperor_task_datas_.delivered_[i], state_ = -1 });
                if (deliveredTask.data_ != null)
                {
                    SetTargetDesc(deliveredTask);
                }
            }
            // Sorting happens before any scroll index is chosen, so the indexes found below refer
            // to the sorted order.
            emperorTaskData.Sort(SortItem);
            // requestDataArray carries the window's show arguments; its first element, when
            // present, names the task number to scroll to.
            if (requestDataArray != null)
            {
                if (requestDataArray.Length > 0)
                {
                    // A null first argument scrolls to the top, the same as having no arguments at
                    // all.
                    if (requestDataArray[0] == null)
                    {
                        m_listView.Refresh(0, emperorTaskData.Count);
                        return;
                    }
                    try
                    {
                        // Convert.ToInt16 throws for values that cannot be read as a short, such
                        // as non-numeric text or 40000, and that case falls into the catch below.
                        short id = Convert.ToInt16(requestDataArray[0]);
                        bool found = false;
                        for (int i = 0; i < emperorTaskData.Count; i++)
                        {
                            if (id == emperorTaskData[i].emperor_task_no)
                            {
                                m_listView.Refresh(i, emperorTaskData.Count);
                                found = true;
                                break;
                            }
                        }
                        // If no task matches the id, the list keeps its current scroll
                        // position, or the top before any (setting Count keeps the first row).
                        if (!found)
                        {
                            m_listView.Count = emperorTaskData.Count;
                        }
                    }
                    catch
                    {
                        // On a conversion failure the list keeps its first visible index, or
                        // starts at 0 when BeginIndex is -1.
                        if (m_listView.BeginIndex == -1)
                        {
                            m_listView.Refresh(0, emperorTaskData.Count);
                        }
                        else
                        {
                            m_listView.Refresh(m_listView.BeginIndex, emperorTaskData.Count);
                        }
                    }
                }
            }
            else
            {
                m_listView.Refresh(0, emperorTaskData.Count);
            }
        }

        #region 皇榜任务模板数据的设置

        /// <summary>
        /// Uses only the first TASK_PASS_MISSION condition of the task. Its scene number drives
        /// both the description and the row's state.
        /// </summary>
        private void SetTargetDesc(TaskListData taskData)
        {
            for (int index = 0; index < taskData.data_.conditions.Count; index++)
            {
                if (taskData.data_.conditions[index].type == TaskConditionType.TASK_PASS_MISSION)
                {
                    var task = taskData.data_.conditions[index] as TCPassMission;
                    GetPassNormalMissionTargetLabel(task.data.scene_no_, taskData);
                    break;
                }
            }
        }
        // 获取关卡目标描述信息
        private void GetPassNormalMissionTargetLabel(short sceneID, TaskListData taskData)
        {
            // Looks up the mission for the scene, then its battle config by battle_index. It then
            // reads the scene's name from the elite or normal level list that matches the mission
            // type; for other types the name and level label stay empty.
            MissionBattleData mdata = new MissionBattleData();             
            ChapterCfgHelper.Instance.missiondataList.TryGetValue(sceneID,out mdata);

            BattleCfgData battleData = ChapterCfgHelper.Instance.battleList[mdata.battle_index];
            sbyte battleNo = mdata.battle_no_;
            string activeSceneName = string.Empty;
            string levelType = string.Empty;

            if (mdata.types_ == BattleLevelTypes.ELITE)
            {
                for (int i = 0; i < battleData.elite_level_.Count; i++)
                {
                    if (battleData.elite_level_[i].scene_id_ == sceneID)
                    {
                        activeSceneName = battleData.elite_level_[i].scene_name_;
                        // This is the level-type label inserted into the description: 精英 is elite
                        // and 普通 is normal.
                        levelType = "精英";
                        break;
                    }
                }
            }
            else if (mdata.types_ == BattleLevelTypes.NORMAL)
            {
                for (int i = 0; i < battleData.normal_level_.Count; i++)
                {
                    if (battleData.normal_level_[i].scene_id_ == sceneID)
                    {
                        activeSceneName = battleData.normal_level_[i].scene_name_;
                        levelType = "普通";
                        break;
                    }
                }
            }
            // The localized template gets four arguments in order: level type, 1-based chapter
            // number, 1-based battle number within that chapter, and scene name. Only the first
            // target_ slot is written.
            taskData.target_[0] = string.Format(Localization.Get("Emperor_TargetDes"), levelType,FindChapterIndex(battleNo), FindBattleIndex(battleNo), activeSceneName);

            EmperorTaskData emperorTask = new EmperorTaskData();

            emperorTask.task_data = taskData;
            emperorTask.emperor_task_battle_index = mdata.battle_index;
            emperorTask.emperor_task_battle_type = (int)mdata.types_;
            emperorTask.emperor_task_no = taskData.id_;
            emperorTask.emperor_task_targetdesc = taskData.target_[0];
            // Status order matters. Delivered wins; next, a locked scene shows UNOPEN even if the
            // task state is 1; then 1 means completed and 0 means go to the target. Any other
            // state leaves emperor_task_type at its default.
            if (taskData.state_ == -1)  //-1代表状态已提交
            {
                emperorTask.emperor_task_type = EmperorTaskType.RECIVED;
            }
            else if(!CheckThisTargetIsOpen(sceneID))
            {
                emperorTask.emperor_task_type = EmperorTaskType.UNOPEN;
            }
            else if (taskData.state_ == 1)
            {
                emperorTask.emperor_task_type = EmperorTaskType.COMPLETED;
            }
            else if (taskData.state_ == 0)
            {
                emperorTask.emperor_task_type = EmperorTaskType.MOVETARGET;
            }
            emperorTaskData.Add(emperorTask);
        }
        //检查指定目标是否已经开始 
        private bool CheckThisTargetIsOpen(short sceneID)
        {
            // Checks openness in steps. The battle's open_flag_ must be nonzero, the player must
            // have a mission record for the battle number, and the scene's index in its level list
            // must not exceed the count of level entries in that record.
            MissionBattleData mdata = new MissionBattleData();
            ChapterCfgHelper.Instance.missiondataList.TryGetValue(sceneID, out mdata);

            BattleCfgData battleData = ChapterCfgHelper.Instance.battleList[mdata.battle_index];
            if (battleData.open_flag_ == 0)
                return false;
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            FullPlayerInfo data = localPlayer.FullPlayerData;
            MissionRecord record = null;
            data.mission_track_.mission_data_.TryGetValue(mdata.battle_no_, out record);

            if (record == null)
            {
                return false;
            }
            int missionIndex = -1; // 记录当前副本的索引
            if (mdata.types_ == BattleLevelTypes.ELITE)
            {
                // An elite scene also needs the record's normal-level count to equal the battle's
                // number of normal levels.
                if (battleData.normal_level_.Count != record.level_general_.Count)
                    return false;
                for (int i = 0; i < battleData.elite_level_.Count; i++)
                {
                    if (battleData.elite_level_[i].scene_id_ == sceneID)
                    {
                        missionIndex = i;
                        break;
                    }
                }
                if (missionIndex == -1)
                {
                    return false;
                }
                // Example: with two elite entries recorded, elite indexes 0, 1 and 2 pass and
                // index 3 fails, so the level right after the recorded ones counts as open.
                if (missionIndex <= record.level_elite_.Count)
                {
                    return true;
                }
            }
            else if (mdata.types_ == BattleLevelTypes.NORMAL)
            {
                for (int i = 0; i < battleData.normal_level_.Count; i++)
                {
                    if (battleData.normal_level_[i].scene_id_ == sceneID)
                    {
                        missionIndex = i;
                        break;
                    }
                }
                // Same rule as for elite levels, compared against level_general_ instead.
                if (missionIndex <= record.level_general_.Count)
                {
                    return true;
                }
            }
            else if (mdata.types_ == BattleLevelTypes.HERO)
            {
                // Hero levels only log a message and fall through to return false.
                DebugHelper.Log("对英雄关卡场景的成绩进行处理");
            }
            return false;
        }
        /// <summary>
        /// 查找指定战役是第几章的
        /// </summary>
        /// <param name="battleID"></param>
        /// <returns></returns>
        private int FindChapterIndex(sbyte battleID)
        {
            // Walks the chapters in the order that Map's Begin/Next enumeration yields and returns
            // the 1-based position of the chapter holding the battle. For example, a battle in the
            // second chapter visited gives 2.
            int i = 0;
            Map<sbyte, ChapterCfgData> ChapterLiist = ChapterCfgHelper.Instance.chapters_data_;
            ChapterLiist.Begin();
            while(ChapterLiist.Next())
            {
                Map<sbyte, BattleCfgData> BattleList = ChapterLiist.Value.battles_data_;
                BattleList.Begin();
                while(BattleList.Next())
                {
                    if(BattleList.Value.battle_id_ == battleID)
                    {
                        return i + 1;
                    }
                }
                i++;
            }
            return i;
        }
        /// <summary>
        /// 查找指定战役是改章的第几节
        /// </summary>
        /// <param name="battleID"></param>
        private int FindBattleIndex(sbyte battleID)
        {
            Map<sbyte, ChapterCfgData> ChapterLiist = ChapterCfgHelper.Instance.chapters_data_;
            ChapterLiist.Begin();
            while (ChapterLiist.Next())
            {
                // The counter restarts for each chapter, so the result is the battle's 1-based
                // position inside its own chapter, e.g. 3 for the third battle. A result of 0
                // means no chapter holds the battle.
                int i = 0;
                Map<sbyte, BattleCfgData> BattleList = ChapterLiist.Value.battles_data_;
                BattleList.Begin();
                while (BattleList.Next())
                {
                    if (BattleList.Value.battle_id_ == battleID)
                    {
                        return i + 1;
                    }
                    i++;
                }
            }
            return 0;
        }
        #endregion

        #region 皇榜任务模板数据
        /// <summary>
        /// 皇榜任务刷新
        /// </summary>
        private void RefreshTask()
        {
            // Rebuilding goes through the full init, so requestDataArray is read again and its
            // scroll target is reapplied.
            InitEmperorTaskWindow();
        }
        /// <summary>
        /// 给任务按照完成状态进行排序
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int SortItem(EmperorTaskData a, EmperorTaskData b)
        {
            // Rows with a larger emperor_task_type value come first, and rows of the same type go
            // in ascending task number. Example: types 3 and 1 give -1, so the type-3 row comes
            // first; the same type with numbers 5 and 2 gives 1, so task 2 comes first.
            if (a.emperor_task_type == b.emperor_task_type)
            {
                if (a.emperor_task_no > b.emperor_task_no)
                {
                    return 1;
                }
                else if (a.emperor_task_no < b.emperor_task_no)
                {
                    return -1;
                }
            }
            else
            {
                if (a.emperor_task_type > b.emperor_task_type)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            return 0;
        }
        #region 皇榜数据填充
        /// <summary>
        /// 将任务数据填充到模板上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="go"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool FillData(UIListView sender, GameObject go, int index)
        {
            // Returns true with nothing filled when there is no data or the row has no
            // EmperorTaskTemplate.
            if (emperorTaskData.Count == 0)
            {
                return true;
            }
            var item = go.GetComponent<EmperorTaskTemplate>();
            if (item == null)
            {
                return true;
            }
            // reward_data is replaced on every bind, so the selection handler sees only what the
            // latest fill chose.
            emperorTaskData[index].reward_data = new ItemCfgData();
            // Includes inactive children; the first UIGridItem found is used as the reward icon.
            var icon = item.GetComponentsInChildren<UIGridItem>(true);
            #region 显示状态
            // Each of the four states sets all six markers; a state outside these four leaves them
            // as they were.
            if (emperorTaskData[index].emperor_task_type == EmperorTaskType.COMPLETED)
            {
                item.receiveButton.SetActive(true);
                item.alreadyButton.SetActive(false);
                item.moveButton.SetActive(false);
                item.UnopenedButton.SetActive(false);
                item.CompleteTexture.SetActive(true);
                item.UnopenedTexture.SetActive(false);
            }
            else if (emperorTaskData[index].emperor_task_type == EmperorTaskType.MOVETARGET)
            {
                item.receiveButton.SetActive(false);
                item.alreadyButton.SetActive(false);
                item.moveButton.SetActive(true);
                item.UnopenedButton.SetActive(false);
                item.CompleteTexture.SetActive(false);
                item.UnopenedTexture.SetActive(false);
            }
            else if (emperorTaskData[index].emperor_task_type == EmperorTaskType.RECIVED)
            {
                item.receiveButton.SetActive(false);
                item.alreadyButton.SetActive(true);
                item.moveButton.SetActive(false);
                item.UnopenedButton.SetActive(false);
                item.CompleteTexture.SetActive(true);
                item.UnopenedTexture.SetActive(false);
            }
            else if (emperorTaskData[index].emperor_task_type == EmperorTaskType.UNOPEN)
            {
                item.receiveButton.SetActive(false);
                item.alreadyButton.SetActive(false);
                item.moveButton.SetActive(false);
                item.UnopenedButton.SetActive(true);
                item.CompleteTexture.SetActive(false);
                item.UnopenedTexture.SetActive(true);
            }
            #endregion
           
            item.taskDescLabel.text = emperorTaskData[index].emperor_task_targetdesc;
            var reward = emperorTaskData[index].task_data.data_.data.rewards_;
            // 显示奖励物品的类型
            TaskRewardHelper taskReward = emperorTaskData[index].task_data.data_.rewards;
            List<TaskRewardItemHelper> itemsList = taskReward.items_;
            List<TaskRewardItemHelper> servantsList = taskReward.servants_;
            List<TaskRewardItemHelper> covenantsList = taskReward.covenants_;

            int count = -1;
            int ClassId = -1;
            sbyte quality = -1;
            bool isServant = false;
            int apply_index = -1;
            // 优先显示武将
            if (servantsList.Count != 0)
            {
                // Reward priority runs servants, then covenants, then items, then gold, silver,
                // exp and soul. In each list, the first entry whose reward item is set and whose
                // condition, if any, executes to true is chosen.
                isServant = true;
                for (int i = 0; i < servantsList.Count; i++)
                {
                    if (servantsList[i].rewardItem != null)
                    {
                        //如果有附加条件，则直接执行,如果不成功则跳过
                        if (servantsList[i].condition != null)
                        {
                            if (!Convert.ToBoolean(servantsList[i].condition.Execute(new EventParams())))
                                continue;
                        }
                        count = servantsList[i].rewardItem.count_;
                        ClassId = servantsList[i].rewardItem.class_id_;
                        apply_index = i;
                        break;
                    }
                }
                quality = ServantCfgHelper.Instance.GetAttrCfg((short)ClassId).quality_;
            }
            // 其次显示奖励的武将锦囊
            else if (covenantsList.Count != 0)
            {
                // Covenant rewards are also shown through the servant path, which uses the servant
                // config for quality and name. apply_index is not set here because only item
                // rewards read it.
                isServant = true;
                for (int i = 0; i < covenantsList.Count; i++)
                {
                    if (covenantsList[i].rewardItem != null)
                    {
                        //如果有附加条件，则直接执行,如果不成功则跳过
                        if (covenantsList[i].condition != null)
                        {
                            if (!Convert.ToBoolean(covenantsList[i].condition.Execute(new EventParams())))
                                continue;
                        }
                        count = covenantsList[i].rewardItem.count_;
                        ClassId = covenantsList[i].rewardItem.class_id_;
                        break;
                    }
                }
                quality = ServantCfgHelper.Instance.GetAttrCfg((short)ClassId).quality_;
            }
            // 优先显示道具，装备，奖励类型
            else
            {
                isServant = false;
                // The currency fallbacks are tried only when the item list is empty, not when
                // every one of its entries fails its condition.
                if (itemsList.Count != 0)
                {
                    for (int i = 0; i < itemsList.Count; i++)
                    {
                        if (itemsList[i].rewardItem != null)
                        {
                            //如果有附加条件，则直接执行,如果不成功则跳过
                            if (itemsList[i].condition != null)
                            {
                                if (!Convert.ToBoolean(itemsList[i].condition.Execute(new EventParams())))
                                    continue;
                            }
                            count = itemsList[i].rewardItem.count_;
                            ClassId = itemsList[i].rewardItem.class_id_;
                            apply_index = i;
                            break;
                        }
                    }
                }
                else if (reward.gold_ > 0)
                {
                    // Currencies are shown as items through the configured gold, silver, exp or
                    // soul item ids.
                    count = reward.gold_;
                    ClassId = GlobalConstCfgHelper.Instance.gold_item_id_;
                }
                else if (reward.silver_ > 0)
                {
                    count = reward.silver_;
                    ClassId = GlobalConstCfgHelper.Instance.silver_item_id_;
                }
                else if (reward.exp_ > 0)
                {
                    count = reward.exp_;
                    ClassId = GlobalConstCfgHelper.Instance.exp_item_id_;
                }
                else if (reward.soul_ > 0)
                {
                    count = reward.soul_;
                    ClassId = GlobalConstCfgHelper.Instance.soul_item_id_;
                }
                else
                {
                    DebugHelper.LogError("皇榜任务" + emperorTaskData[index].emperor_task_no + "：未配置奖励物品");
                }
            }
            // [FFFF99] and [-] are color markup around the 效果 (effect) prefix; the text itself
            // comes from the task config entry for this task number.
            item.taskResultLabel.text = "[FFFF99]效果：[-]" + TaskCfgHelper.Instance.tasks_[emperorTaskData[index].emperor_task_no].desc_;
            // count keeps its starting value of -1 when no reward was chosen; in that case ClassId
            // is also -1, which skips the name and icon below.
            item.rewardItemCountLabel.text = "x" + count.ToString();
            if (ClassId != -1)
            {
                if (!isServant)
                {

                    ItemCfgDataHelper itemData = ItemCfgHelper.Instance.Get(ClassId);
                    if (itemData == null)
                    {
                        // A missing item config returns false before curTaskData is set.
                        return false;
                    }
                    if ((ItemTypes)itemData.data.item_type_ == ItemTypes.ITEM_EQUIP)
                    {
                        // Equipment takes its quality from the reward entry itself; other items
                        // take it from the item config.
                        quality = itemsList[apply_index].rewardItem.quality_;
                    }
                    else
                    {
                        quality = itemData.data.quality_;
                    }
                    item.rewardItemNameLabel.text = ColorCfgHelper.Instance.GetQualityColor(quality) + itemData.data.name_;
                    icon[0].ShowItem(this, ClassId, quality);
                    emperorTaskData[index].reward_data.class_id_ = ClassId;
                    // Talent rewards store the reward entry's quality for the popup, even though
                    // the row shows the config quality.
                    if ((ItemTypes)itemData.data.item_type_ == ItemTypes.ITEM_TALENT)
                    {
                        emperorTaskData[index].reward_data.quality_ = itemsList[apply_index].rewardItem.quality_;
                    }
                    else
                    {
                        emperorTaskData[index].reward_data.quality_ = quality;
                    }
                    emperorTaskData[index].reward_data.item_type_ = itemData.data.item_type_;
                }
                else
                {
                    ServantItemData itemData = new ServantItemData();
                    itemData.class_id_ = (short)ClassId;
                    icon[0].SetWindow(this);
                    icon[0].ShowServantInfo(itemData, 0);
                    item.rewardItemNameLabel.text = ColorCfgHelper.Instance.GetQualityColor(quality) + ServantCfgHelper.Instance.GetAttrCfg((short)ClassId).name_;
                    emperorTaskData[index].reward_data.class_id_ = ClassId;
                    emperorTaskData[index].reward_data.quality_ = quality;
                    // An item_type_ of -1 marks a servant reward, which the selection handler uses
                    // to open the servant popup.
                    emperorTaskData[index].reward_data.item_type_ = -1;
                }

            }
            // The template keeps the task so the button handlers and DoSearch can read it back
            // from the row.
            item.curTaskData = emperorTaskData[index];
            return true;
        }

        /// <summary>
        /// 提交任务操作
        /// </summary>
        /// <param name="sender"></param>
        private void OnSubmitTaskClickButton(UIEventDispatcher sender)
        {
            if (sender.paramGo == null)
            {
                DebugHelper.LogError("任务提交paramGo被丢失");
                return;
            }
            // The task number comes from the template on paramGo and is sent as the
            // SUBIMIT_EMPEROR_TASK event argument.
            int emperor_task_no = sender.paramGo.GetComponent<EmperorTaskTemplate>().curTaskData.emperor_task_no;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.SUBIMIT_EMPEROR_TASK, emperor_task_no);
        }
        void OnMoveButton(UIEventDispatcher sender)
        {
            EmperorTaskTemplate item = sender.paramGo.GetComponent<EmperorTaskTemplate>();
            // Opens the mission select window on the task's battle, then looks up the first
            // pass-mission condition again to open the popup for its scene. A sceneId of -1 marks
            // that no such condition was found.
            UIManager.Show<MissionSelectWindow>(item.curTaskData.emperor_task_battle_index, item.curTaskData.emperor_task_battle_type);
            short sceneId = -1;
            TaskListData taskData = item.curTaskData.task_data;
            for (int index = 0; index < taskData.data_.conditions.Count; index++)
            {
                if (taskData.data_.conditions[index].type == TaskConditionType.TASK_PASS_MISSION)
                {
                    var task = taskData.data_.conditions[index] as TCPassMission;
                    sceneId = task.data.scene_no_;
                    break;
                }
            }
            if (sceneId != -1)
            {
                UIManager.Show<MissionSelectPopUpWindow>(sceneId);
            }
            else
            {
                DebugHelper.Log("跳转关卡场景ID获取失败：任务ID" + taskData.id_);
            }


        }

        void m_listView_selectItemEvent(GameObject icon, int index)
        {
            DebugHelper.Log("选择icon:" + index);
            // reward_data is null until FillData has bound this row, and in that case nothing
            // opens.
            ItemCfgData ItemData = emperorTaskData[index].reward_data;
            if (ItemData == null)
            {
                return;
            }
            // The popup choice follows the item type stored by FillData: talent, stuff, equipment,
            // or -1 for servants. Other types open nothing.
            if ((ItemTypes)ItemData.item_type_ == ItemTypes.ITEM_TALENT)
            {

                short quality = ItemData.quality_;

                ItemDataBase talentItemData = TalentCfgHelper.Instance.CreateTalentItemData(ItemData.class_id_, quality);
                UIManager.Show<TalentPopUpWindow>(new TalentPopUpWindowData(100, talentItemData, TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_CLOSE, null));
            }
            else if ((ItemTypes)ItemData.item_type_ == ItemTypes.ITEM_STUFF)
            {
                TaskReward reward = emperorTaskData[index].task_data.data_.data.rewards_;
                TaskRewardHelper taskReward = emperorTaskData[index].task_data.data_.rewards;
                List<TaskRewardItemHelper> itemsList = taskReward.items_;
                // The count is worked out again with the same first-passing-item and currency
                // order as FillData, since reward_data does not keep it.
                int count = 0;
                if(itemsList.Count != 0)
                {
                    for (int i = 0; i < itemsList.Count; i++)
                    {
                        if (itemsList[i].rewardItem != null)
                        {
                            //如果有附加条件，则直接执行,如果不成功则跳过
                            if (itemsList[i].condition != null)
                            {
                                if (!Convert.ToBoolean(itemsList[i].condition.Execute(new EventParams())))
                                    continue;
                            }
                            count = itemsList[i].rewardItem.count_;
                            break;
                        }
                    }
                }
                else if (reward.gold_ > 0)
                {
                    count = reward.gold_;
                }
                else if (reward.silver_ > 0)
                {
                    count = reward.silver_;
                }
                else if (reward.exp_ > 0)
                {
                    count = reward.exp_;
                }
                else if (reward.soul_ > 0)
                {
                    count = reward.soul_;
                }

                // The item is built from the stored class id and quality, together with the
                // recomputed count.
                ItemDataBase itemData = ItemFactory.CreateItem(ItemData.class_id_, count, ItemData.quality_);
                UIManager.Show<ItemPopUpWindow>(itemData, 2);
            }
            else if ((ItemTypes)ItemData.item_type_ == ItemTypes.ITEM_EQUIP)
            {
                ItemDataBase itemData = ItemFactory.CreateEquip(ItemData.class_id_, ItemData.quality_);
                UIManager.Show<EquipPopUpWindow>(itemData, 2);
            }
            else if (ItemData.item_type_ == -1)
            {
                // Servant rewards, including covenants stored under -1, open the servant popup for
                // the stored class id.
                ServantItemData itemData = DefsHelper.ServantItemDataHelper.Create((short)ItemData.class_id_);
                UIManager.Show<ServantPopupWindow>(itemData, -1, -1);
            }
        }
        #endregion
        #endregion
    }
}
