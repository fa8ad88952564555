/*
 * Lists one task page of the local player and rebuilds the list whenever that page's dirty flag is
 * set. OnPreShow reads the page from the request and builds the list. OnUpdate polls the page's
 * dirty flag, clears it and builds again. A build gathers the held task states, wraps the
 * delivered task ids as state -1, keeps only the tasks the task table has, sorts them and
 * refreshes the list view. FillData then draws each row from taskData by its index, and a Receive
 * click maps its row back into taskData.
 */
using System;
using System.Collections.Generic;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 任务: the task window (requestDataArray: its page, 0 the daily tasks, 1 the achievements).
    /// Lists the tasks of the page, finished first, then going, then delivered, each with the
    /// progress of its first condition and its reward; a finished one's Receive delivers it
    /// (DELIVER_DAILY_TASK or DELIVER_ACHIEVEMENT_TASK).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/TaskWindow")]
    public sealed class TaskWindow : UIWindow
    {
        [SerializeField]
        private UIListView m_listView = null;

        /// <summary>
        /// The sorted rows the list binds; a list index is an index into this list, so taskData
        /// must only change together with a list refresh.
        /// </summary>
        private List<TaskListData> taskData = new List<TaskListData>();

        /// <summary>
        /// 0 reads the daily tasks; any other value reads the achievements, both here and in Tasks.
        /// </summary>
        private int page = 0;

        protected override bool OnInitialized()
        {
            m_listView.dataBinder += FillData;
            return base.OnInitialized();
        }

        protected override void OnPreShow()
        {
            // Convert.ToInt32 takes any boxed number, and a missing request falls back to the
            // daily page.
            page = requestDataArray != null && requestDataArray.Length > 0 ? Convert.ToInt32(requestDataArray[0]) : 0;
            InitTaskWindow();
            base.OnPreShow();
        }

        protected override void OnUpdate()
        {
            GameObj.Components.PlayerDataComponent mgr = DataProvider.LocalPlayerDataMgr;
            // Only the shown page's flag is checked, so the other page's flag stays set until that
            // page is shown and polled.
            if (mgr != null && (page == 0 ? mgr.DailyTaskDirty : mgr.AchievementTaskDirty))
            {
                // The flag is cleared before the rebuild so that each change causes one rebuild,
                // not one per frame.
                if (page == 0)
                    mgr.DailyTaskDirty = false;
                else
                    mgr.AchievementTaskDirty = false;
                InitTaskWindow();
            }
            base.OnUpdate();
        }

        private TaskInfo Tasks
        {
            // The task info is read again on each use, so a page change or newly replaced player
            // data takes effect at once.
            get { return page == 0 ? DataProvider.LocalFullPlayerData.daily_task_datas_ : DataProvider.LocalFullPlayerData.achievement_datas_; }
        }

        /// <summary>
        /// The page's tasks held (going or finished) and delivered (state -1), those the task
        /// table holds.
        /// </summary>
        private void InitTaskWindow()
        {
            taskData.Clear();
            TaskInfo tasks = Tasks;
            foreach (TaskStateInfo state in tasks.task_states_.Values)
            {
                TaskListData data = new TaskListData(state);
                // data_ is null for a task the table lacks; such a task is dropped rather than
                // shown with an empty row.
                if (data.data_ != null)
                    taskData.Add(data);
            }
            for (int i = 0; i < tasks.delivered_.Count; i++)
            {
                // Delivered tasks are kept only as ids, so each gets a synthetic record whose
                // state -1 marks it as delivered.
                TaskListData data = new TaskListData(new TaskStateInfo() { task_id_ = tasks.delivered_[i], state_ = -1 });
                if (data.data_ != null)
                    taskData.Add(data);
            }
            taskData.Sort(SortItem);
            m_listView.Refresh(0, taskData.Count);
        }

        private static int Rank(TaskListData data)
        {
            // Finished (1) ranks 0, going (0) ranks 1, and anything else, delivered -1 included,
            // ranks 2.
            return data.state_ == 1 ? 0 : (data.state_ == 0 ? 1 : 2);
        }

        private int SortItem(TaskListData a, TaskListData b)
        {
            // Ties fall back to the task id, so the order is stable across rebuilds; for example,
            // finished 12, going 3 and finished 7 sort as 7, 12, 3.
            return Rank(a) != Rank(b) ? Rank(a).CompareTo(Rank(b)) : a.id_.CompareTo(b.id_);
        }

        private bool FillData(UIListView sender, GameObject go, int index)
        {
            TaskListData data = taskData[index];
            TaskCfgData cfg = data.data_.data;
            // The progress of the first condition: the server's track of its type, all of it once finished.
            string progress = string.Empty;
            if (cfg.conditions_.Count > 0)
            {
                // Starts at the full count, which finished and delivered rows show as they are.
                int done = cfg.conditions_[0].count_;
                if (data.state_ == 0)
                {
                    done = 0;
                    Tasks.track_datas_.TryGetValue(cfg.conditions_[0].type_, out done);
                    // Capped at the condition's count, so a tracked 7 against a count of 5 shows
                    // 5/5.
                    done = Math.Min(done, cfg.conditions_[0].count_);
                }
                progress = done + "/" + cfg.conditions_[0].count_;
            }
            // The reward shown: the first item, else the gold, silver, experience or soul.
            TaskReward reward = cfg.rewards_;
            int classId = -1;
            int count = -1;
            if (reward.items_.Count != 0)
            {
                classId = reward.items_[0].class_id_;
                count = reward.items_[0].count_;
            }
            else if (reward.gold_ > 0)
            {
                classId = GlobalConstCfgHelper.Instance.gold_item_id_;
                count = reward.gold_;
            }
            else if (reward.silver_ > 0)
            {
                classId = GlobalConstCfgHelper.Instance.silver_item_id_;
                count = reward.silver_;
            }
            else if (reward.exp_ > 0)
            {
                classId = GlobalConstCfgHelper.Instance.exp_item_id_;
                count = reward.exp_;
            }
            else if (reward.soul_ > 0)
            {
                classId = GlobalConstCfgHelper.Instance.soul_item_id_;
                count = reward.soul_;
            }
            ItemCfgDataHelper item = ItemCfgHelper.Instance.Get(classId);
            foreach (UILabel label in go.GetComponentsInChildren<UILabel>(true))
            {
                if (label.name == "Name")
                    label.text = cfg.name_;
                else if (label.name == "Desc")
                    label.text = cfg.desc_;
                else if (label.name == "Progress")
                    label.text = progress;
                else if (label.name == "RewardName")
                    label.text = item != null ? ColorCfgHelper.Instance.GetQualityColor(item.data.quality_) + item.data.name_ : string.Empty;
                else if (label.name == "RewardCount")
                    label.text = "x" + count.ToString();
            }
            // Receive appears only on finished rows and Done only on delivered ones; going rows
            // show neither.
            go.transform.Find("Receive").gameObject.SetActive(data.state_ == 1);
            go.transform.Find("Done").gameObject.SetActive(data.state_ == -1);
            return true;
        }

        /// <summary>
        /// 提交任务: the row's task, a finished one.
        /// </summary>
        private void OnReceiveClick(UIEventDispatcher sender, GameObject row)
        {
            // The list names its rows Item0, Item1 ... from its first shown task.
            int index = m_listView.BeginIndex + int.Parse(row.name.Substring("Item".Length));
            // The page chooses which delivery event is raised, and the event carries only the task
            // id.
            UiEventsDispatcher.Instance.RaiseEvent(page == 0 ? UiEventTypes.DELIVER_DAILY_TASK : UiEventTypes.DELIVER_ACHIEVEMENT_TASK, taskData[index].id_);
        }
    }
}
