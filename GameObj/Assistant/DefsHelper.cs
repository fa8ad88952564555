using GameObj.Configs;

namespace GameData.DataDefs
{
    /// <summary>
    /// 数据定义辅助：fills one data struct from another.
    /// </summary>
    public static class DefsHelper
    {
        public static class ServantItemDataHelper
        {
            /// <summary>
            /// A servant of a class as a new one is: level and grade 1, in no slot.
            /// </summary>
            public static ServantItemData Create(short classID)
            {
                ServantItemData data = new ServantItemData();
                data.class_id_ = classID;
                data.level_ = 1;
                data.grade_ = 1;
                return data;
            }
        }

        public static class ServantInfoHelper
        {
            /// <summary>
            /// Fills a servant's scene info from the servant as the bag keeps it, its attack,
            /// defence and full HP from its class.
            /// </summary>
            public static void FromServantData(ServantInfo info, ServantItemData servant, sbyte job)
            {
                info.class_id_ = servant.class_id_;
                info.learned_skills_ = servant.learned_skills_;
                info.job_ = job;
                info.grade_ = servant.grade_;
                info.level_ = servant.level_;
                ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(servant.class_id_);
                if (cfg != null)
                {
                    info.atk_ = cfg.atk_;
                    info.def_ = cfg.def_;
                    info.max_hp_ = cfg.hp_;
                    info.hp_ = cfg.hp_;
                }
            }

            /// <summary>
            /// A servant guarding a hegemony building as a servant item: its guid, class, level,
            /// grade and skills (the building's level bonuses are read by the scene from the
            /// level data, not stored in the item).
            /// </summary>
            public static ServantItemData ToServantItemData(ServantGuardData guard, BuildProduceData buildLevel)
            {
                ServantItemData item = new ServantItemData();
                item.guid_ = guard.guid_;
                item.class_id_ = guard.class_id_;
                item.level_ = guard.level_;
                item.grade_ = guard.grade_;
                item.learned_skills_ = guard.learned_skills_;
                return item;
            }
        }
    }
}
