using UnityEngine;
using GameObj.Configs;
using GameData;
using GameCommon;
using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj.Components;

namespace GameObj
{
    /// <summary>
    /// 本地玩家：the player of this client, with all of its data (bag, servants, money ...).
    /// </summary>
    public class LocalPlayer : Player
    {
        protected FullPlayerInfo fullPlayerData;

        private PlayerDataComponent playerDataComponent = new PlayerDataComponent();

        public LocalPlayer(FullPlayerInfo data)
            : base(data)
        {
            fullPlayerData = data;
            activityComponent = new ActivityComponent(this);
            shopComponent.PlayerData = data;
        }

        public PlayerDataComponent PlayerDataComponent
        {
            get { return playerDataComponent; }
        }

        private OfflinePvpComponent offlinePvpComponent = new OfflinePvpComponent();

        public OfflinePvpComponent OfflinePvpComponent
        {
            get { return offlinePvpComponent; }
        }

        /// <summary>
        /// The offline arena's opponent is in place: the fight starts with the switch and summon
        /// ready and every assist use back.
        /// </summary>
        public void OnOfflinePvPSceneLoadFinish()
        {
            FlushSwitchCD();
            FlushSummonCD();
            servantSummonedTimes.Clear();
        }

        public ActivityComponent GetActivityComponent()
        {
            return activityComponent;
        }

        private ShopComponent shopComponent = new ShopComponent();

        public ShopComponent GetShopComponet()
        {
            return shopComponent;
        }

        private HegemonyComponent hegemonyComponent = null;

        public HegemonyComponent GetHegemonyComponent()
        {
            if (hegemonyComponent == null)
                hegemonyComponent = new HegemonyComponent(this);
            return hegemonyComponent;
        }

        private BagComponent bagComponent = null;

        /// <summary>
        /// The bag in blocks by item type.
        /// </summary>
        public BagComponent GetBagComponent()
        {
            if (bagComponent == null)
                bagComponent = new BagComponent(this);
            return bagComponent;
        }

        /// <summary>
        /// Marks the guide of that trigger done in the player's guide record (intro_data_).
        /// </summary>
        public void SetGuideEnd(int triggerID)
        {
            sbyte id = (sbyte)triggerID;
            if (!FullPlayerData.intro_data_.Contains(id))
                FullPlayerData.intro_data_.Add(id);
        }

        /// <summary>
        /// Marks the VIP level's gift got in the player's gift record (vip_gift_gotted_, a bit per level).
        /// </summary>
        public void OnGotVipLevelGift(byte level)
        {
            FullPlayerData.vip_gift_gotted_ |= 1 << level;
        }

        /// <summary>
        /// Whether the VIP level's gift was got (its bit in vip_gift_gotted_).
        /// </summary>
        public bool IsVipLevelGiftGotted(byte level)
        {
            return (FullPlayerData.vip_gift_gotted_ & (1 << level)) != 0;
        }

        /// <summary>
        /// Set once every fighting servant has died, until one is revived.
        /// </summary>
        public bool IsAllServantDie = false;

        public FullPlayerInfo FullPlayerData
        {
            get { return fullPlayerData; }
        }

        /// <summary>
        /// The servants the employ library offers (by slot, their class ids) and the server's time
        /// of that offer.
        /// </summary>
        public Map<short, short> servant_map_ = new Map<short, short>(0);
        public long update_time_ = 0L;

        /// <summary>
        /// The server's copy of the player (the daily refresh) replaces the data held, in place, so
        /// everything that reads the player's data sees the new one.
        /// </summary>
        public void UpdateFullPlayerInfo(FullPlayerInfo info)
        {
            fullPlayerData.Clone(info);
        }

        /// <summary>
        /// Items of the bag changed on the server (by guid): each is put in the bag, or taken out
        /// when its count is 0 or less, whatever the reason; the bag is then marked changed.
        /// </summary>
        public void ApplyBagChanges(Map<long, ItemDataBase> changes, DataChangeReasons reason)
        {
            foreach (KeyValuePair<long, ItemDataBase> change in changes)
            {
                if (change.Value.count_ <= 0)
                    fullPlayerData.bag_data_.items_.Remove(change.Key);
                else
                    fullPlayerData.bag_data_.items_[change.Key] = change.Value;
            }
            playerDataComponent.ItemBagDataDirty = true;
        }

        /// <summary>
        /// Servants of the bag changed on the server (by guid): each is put in the bag, or taken
        /// out when its status is SERVANT_DELETE, and the covenant sent replaces the one held of
        /// its class; the servants are then marked changed.
        /// </summary>
        public void ApplyServantChanges(ServantDataChanges changes)
        {
            foreach (KeyValuePair<long, ServantItemData> change in changes.changes_)
            {
                if (change.Value.status_ == (sbyte)ServantStatus.SERVANT_DELETE)
                    fullPlayerData.servant_bag_data_.items_.Remove(change.Key);
                else
                    fullPlayerData.servant_bag_data_.items_[change.Key] = change.Value;
            }
            foreach (KeyValuePair<short, int> covenant in changes.covenant_)
                fullPlayerData.servant_bag_data_.covenant_[covenant.Key] = covenant.Value;
            playerDataComponent.ServantDataDirty = true;
        }

        /// <summary>
        /// The activities' state as the server sent it replaces the one held.
        /// </summary>
        public void ApplyActiviyChanges(ActivityInfo changes)
        {
            fullPlayerData.activity_stats_.Clone(changes);
        }

        /// <summary>
        /// Mission records a sweep changed (by mission) replace the ones held; the missions are
        /// then marked changed.
        /// </summary>
        public void AutoMissionChanges(AutoMissionChangeData changes)
        {
            foreach (KeyValuePair<sbyte, MissionRecord> change in changes.changes_)
                fullPlayerData.mission_track_.mission_data_[change.Key] = change.Value;
            playerDataComponent.MissionDataDirty = true;
        }

        /// <summary>
        /// The shop's shelves the server sent (by shelf id) replace the ones held, with their time;
        /// the shop is then marked changed.
        /// </summary>
        public void ApplyShopInfo(Map<sbyte, ShopShelfData> shelves, long updateTime)
        {
            foreach (KeyValuePair<sbyte, ShopShelfData> shelf in shelves)
                shopComponent.GetAllCommodity()[shelf.Key] = shelf.Value;
            shopComponent.SetUpdateTime(updateTime);
            playerDataComponent.ShopInfoDirty = true;
        }

        /// <summary>
        /// Purchases under a limit that changed (by goods class id) replace the ones held; the
        /// track is then marked changed.
        /// </summary>
        public void ApplyPurchaseTrackChange(Map<int, PurchaseLimitData> changes)
        {
            foreach (KeyValuePair<int, PurchaseLimitData> change in changes)
                fullPlayerData.purchase_track_[change.Key] = change.Value;
            playerDataComponent.PurchaseTrackDirty = true;
        }

        /// <summary>
        /// The player's hegemony data as the server sent it replaces the one held.
        /// </summary>
        public void OnHegeMonyDataChange(HegemonyDataChange change)
        {
            fullPlayerData.hegemony_data_ = change.hegemony_data_;
        }

        /// <summary>
        /// The server's time (s) when the player logged in.
        /// </summary>
        public long GetLoginTime()
        {
            return fullPlayerData.login_time_;
        }

        /// <summary>
        /// The items of the bag.
        /// </summary>
        public System.Collections.Generic.List<ItemDataBase> GetAllItem()
        {
            System.Collections.Generic.List<ItemDataBase> items = new System.Collections.Generic.List<ItemDataBase>();
            foreach (System.Collections.Generic.KeyValuePair<long, ItemDataBase> item in fullPlayerData.bag_data_.items_)
            {
                items.Add(item.Value);
            }
            return items;
        }

        /// <summary>
        /// How many items of the class the bag holds.
        /// </summary>
        public int GetItemCount(int classID)
        {
            int count = 0;
            foreach (System.Collections.Generic.KeyValuePair<long, ItemDataBase> item in fullPlayerData.bag_data_.items_)
            {
                if (item.Value.class_id_ == classID)
                    count += item.Value.count_;
            }
            return count;
        }

        /// <summary>
        /// The first item of the class the bag holds, or null.
        /// </summary>
        public ItemDataBase GetFirstItem(int classID)
        {
            foreach (System.Collections.Generic.KeyValuePair<long, ItemDataBase> item in fullPlayerData.bag_data_.items_)
            {
                if (item.Value.class_id_ == classID)
                    return item.Value;
            }
            return null;
        }

        /// <summary>
        /// The daily uses of an item class (ItemCfg's daily_use_count_); 0 for no daily limit.
        /// </summary>
        public int GetItemUseCount(int classID)
        {
            GameObj.Configs.ItemCfgDataHelper cfg = GameObj.Configs.ItemCfgHelper.Instance.Get(classID);
            return cfg != null ? cfg.data.daily_use_count_ : 0;
        }

        /// <summary>
        /// The daily uses a VIP level adds to an item class; 0 when it adds none (the VIP tables set none).
        /// </summary>
        public int GetVipItemUseCount(int classID, short vipLevel)
        {
            return 0;
        }

        /// <summary>
        /// How many times the player reset a mission's count today; the player data keeps no
        /// reset record, so 0.
        /// </summary>
        public short GetMissionCurRespawnCount(short missionID)
        {
            return 0;
        }

        /// <summary>
        /// How many resets of a mission's count a VIP level allows a day; no mission configures
        /// resets, so 0 (the purchase shows as unavailable).
        /// </summary>
        public short GetMissionRespawnCount(short missionID, short vipLevel)
        {
            return 0;
        }

        /// <summary>
        /// The gold price of a reset of a mission's count; none is configured, so 0.
        /// </summary>
        public long GetMissionRespawnPrice(int missionID)
        {
            return 0;
        }

        /// <summary>
        /// Whether the item of the bag (by guid) can be used now: the bag holds it.
        /// </summary>
        public bool CheckUseItem(sbyte type, long guid)
        {
            ItemDataBase item = null;
            return fullPlayerData.bag_data_.items_.TryGetValue(guid, out item) && item.count_ > 0;
        }

        /// <summary>
        /// A servant of the bag by guid, or null.
        /// </summary>
        public ServantItemData GetServantData(long guid)
        {
            Map<long, ServantItemData> items = fullPlayerData.servant_bag_data_.items_;
            ServantItemData item = null;
            items.TryGetValue(guid, out item);
            return item;
        }

        /// <summary>
        /// Places the class of the bag's servant (by guid) in the seek-hero column; a guid the bag
        /// doesn't hold empties the column.
        /// </summary>
        public void SetSeekHeroColum(sbyte column, long guid)
        {
            ServantItemData servant = GetServantData(guid);
            if (servant != null)
            {
                fullPlayerData.servant_bag_data_.seek_hero_column_[column] = servant.class_id_;
            }
            else
            {
                fullPlayerData.servant_bag_data_.seek_hero_column_.Remove(column);
            }
        }

        /// <summary>
        /// The servants of the bag.
        /// </summary>
        public List<ServantItemData> GetAllServant()
        {
            return new List<ServantItemData>(fullPlayerData.servant_bag_data_.items_.Values);
        }

        /// <summary>
        /// An equipment by guid, of the bag or worn by a servant of the bag, or null.
        /// </summary>
        public ItemDataBase GetEquip(long guid)
        {
            ItemDataBase item = null;
            if (fullPlayerData.bag_data_.items_.TryGetValue(guid, out item))
                return item;
            foreach (ServantItemData servant in fullPlayerData.servant_bag_data_.items_.Values)
            {
                foreach (ItemDataBase equip in servant.equips_.Values)
                {
                    if (equip.guid_ == guid)
                        return equip;
                }
            }
            return null;
        }

        /// <summary>
        /// Whether the bag holds a servant of the class (a servant fate's partner).
        /// </summary>
        public bool CheckServantFate(short classID)
        {
            foreach (ServantItemData servant in fullPlayerData.servant_bag_data_.items_.Values)
            {
                if (servant != null && servant.class_id_ == classID)
                    return true;
            }
            return false;
        }

        #region 任务
        /// <summary>
        /// The task record of a task type (TaskTypes).
        /// </summary>
        private TaskInfo GetTaskInfo(sbyte type)
        {
            switch ((TaskTypes)type)
            {
                case TaskTypes.eTT_DailyQuest: return fullPlayerData.daily_task_datas_;
                case TaskTypes.eTT_Achievement: return fullPlayerData.achievement_datas_;
                case TaskTypes.eTT_Emperor: return fullPlayerData.emperor_task_datas_;
                default: return fullPlayerData.task_datas_;
            }
        }

        /// <summary>
        /// The tasks of a type the player holds.
        /// </summary>
        public List<TaskStateInfo> GetAllObtainedTaskByType(sbyte type)
        {
            return new List<TaskStateInfo>(GetTaskInfo(type).task_states_.Values);
        }

        /// <summary>
        /// The configured tasks of a type the player neither holds nor has delivered.
        /// </summary>
        public List<TaskDataHelper> GetAllObtainTaskByType(sbyte type)
        {
            TaskInfo info = GetTaskInfo(type);
            List<TaskDataHelper> tasks = new List<TaskDataHelper>();
            foreach (TaskDataHelper task in TaskCfgHelper.Instance.GetAll())
            {
                if (task.data.type_ == type && !info.task_states_.ContainsKey(task.data.id_) && !info.delivered_.Contains(task.data.id_))
                    tasks.Add(task);
            }
            return tasks;
        }

        /// <summary>
        /// Sends the servant on the way to a task: toward the mission its first condition names.
        /// </summary>
        public void OnTaskFindWay(LocalServant servant, short taskId)
        {
            TaskDataHelper task = TaskCfgHelper.Instance.Get(taskId);
            if (servant == null || task == null || task.data.conditions_.Count == 0)
                return;
            short sceneNo = task.data.conditions_[0].scene_no_;
            Vector3 pos = new Vector3();
            if (servant.CurrScene.GetTransportPos(sceneNo, ref pos))
                servant.MoveToPos(servant.CurrScene.GetSceneNo(), pos, true, null);
        }

        /// <summary>
        /// Whether a game function is open to the player (its bit in functions_switch_).
        /// </summary>
        public bool IsGameFunctionEnable(GameFunctionTypes type)
        {
            return (fullPlayerData.functions_switch_ & (1 << (int)type)) != 0;
        }

        /// <summary>
        /// Opens or closes a game function (its bit in functions_switch_).
        /// </summary>
        public void SwitchGameFunction(GameFunctionTypes type, bool enable)
        {
            if (enable)
                fullPlayerData.functions_switch_ |= 1 << (int)type;
            else
                fullPlayerData.functions_switch_ &= ~(1 << (int)type);
        }

        /// <summary>
        /// A main task obtained: it is going.
        /// </summary>
        public void OnObtainTask(short taskId)
        {
            TaskStateInfo state = new TaskStateInfo();
            state.task_id_ = taskId;
            fullPlayerData.task_datas_.task_states_[taskId] = state;
        }

        public void OnDeliverTask(short taskId)
        {
            DeliverTask(fullPlayerData.task_datas_, taskId);
        }

        public void OnDeliverDailyTask(short taskId)
        {
            DeliverTask(fullPlayerData.daily_task_datas_, taskId);
        }

        public void OnDeliverAchievement(short taskId)
        {
            DeliverTask(fullPlayerData.achievement_datas_, taskId);
        }

        public void OnDeliverEmperotTask(short taskId)
        {
            DeliverTask(fullPlayerData.emperor_task_datas_, taskId);
        }

        /// <summary>
        /// The server's track of a condition (by its key) grew by finishCnt.
        /// </summary>
        public void UpdateTaskTrackData(long type, int finishCnt)
        {
            AddTrack(fullPlayerData.task_datas_, type, finishCnt);
        }

        /// <summary>
        /// The server's track of a condition (by its key) is finishCnt.
        /// </summary>
        public void SetTaskTrackData(long type, int finishCnt)
        {
            fullPlayerData.task_datas_.track_datas_[type] = finishCnt;
        }

        public void UpdateDailyTaskTrackData(long type, int finishCnt)
        {
            AddTrack(fullPlayerData.daily_task_datas_, type, finishCnt);
        }

        public void SetDailyTaskTrackData(long type, int finishCnt)
        {
            fullPlayerData.daily_task_datas_.track_datas_[type] = finishCnt;
        }

        public void UpdateAchievementTrackData(long type, int finishCnt)
        {
            AddTrack(fullPlayerData.achievement_datas_, type, finishCnt);
        }

        public void SetAchievementTrackData(long type, int finishCnt)
        {
            fullPlayerData.achievement_datas_.track_datas_[type] = finishCnt;
        }

        public void UpdateEmperotTaskTrackData(long type, int finishCnt)
        {
            AddTrack(fullPlayerData.emperor_task_datas_, type, finishCnt);
        }

        public void SetEmperotTaskTrackData(long type, int finishCnt)
        {
            fullPlayerData.emperor_task_datas_.track_datas_[type] = finishCnt;
        }

        /// <summary>
        /// A delivered task leaves the obtained ones for the delivered list.
        /// </summary>
        private static void DeliverTask(TaskInfo info, short taskId)
        {
            info.task_states_.Remove(taskId);
            if (!info.delivered_.Contains(taskId))
                info.delivered_.Add(taskId);
        }

        private static void AddTrack(TaskInfo info, long type, int finishCnt)
        {
            int count = 0;
            info.track_datas_.TryGetValue(type, out count);
            info.track_datas_[type] = count + finishCnt;
        }
        #endregion

        /// <summary>
        /// Turns a skill operation on or off: its bit in skills_switch_.
        /// </summary>
        public void SwitchSkillOp(GameCommon.SkillOpTypes opType, bool enable)
        {
            short bit = (short)(1 << (int)opType);
            if (enable)
                fullPlayerData.skills_switch_ |= bit;
            else
                fullPlayerData.skills_switch_ &= (short)~bit;
        }

        /// <summary>
        /// Marks a skill operation's training done or not: its bit in skills_train_flag_.
        /// </summary>
        public void SetSkillTrainFlag(GameCommon.SkillOpTypes opType, bool trained)
        {
            short bit = (short)(1 << (int)opType);
            if (trained)
                fullPlayerData.skills_train_flag_ |= bit;
            else
                fullPlayerData.skills_train_flag_ &= (short)~bit;
        }
    }

    /// <summary>
    /// 虚拟玩家：another player this client plays by AI (the offline arena's opponent ...).
    /// </summary>
    public class VirtualPlayer : OtherPlayer
    {
        public VirtualPlayer(PlayerInfo data)
            : base(data)
        {
        }
    }

    /// <summary>
    /// 功能NPC：an NPC the player talks to.
    /// </summary>
    public class FuncNpc : Npc
    {
        public FuncNpc(NpcInfo data)
            : base(data)
        {
        }
    }
}
