using GameObj.Configs;

namespace GameData.DataDefs
{
    /// <summary>
    /// 数据定义辅助：fills one data struct from another.
    /// </summary>
    public static class DefsHelper
    {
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
        }
    }
}
