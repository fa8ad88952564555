using CoreSystem.Basis;
using GameObj.Configs;

namespace GameObj.Assistant
{
    /// <summary>
    /// 洗髓: a servant's attributes at its gradation (star tier), with a flat value and a rate
    /// (ten-thousandths) added as attribute changes add them.
    /// </summary>
    public partial class CalcFunctionHelper
    {
        /// <summary>
        /// The attack of the servant's class, plus value, raised by rate.
        /// </summary>
        public double CalcAtkAttrInherit(ServantItemData servant, int value, int rate)
        {
            ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(servant.class_id_);
            return cfg == null ? 0 : (cfg.atk_ + value) * (1 + rate / 10000.0);
        }

        /// <summary>
        /// The defence of the servant's class, plus value, raised by rate.
        /// </summary>
        public double CalcDefAttrInherit(ServantItemData servant, int value, int rate)
        {
            ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(servant.class_id_);
            return cfg == null ? 0 : (cfg.def_ + value) * (1 + rate / 10000.0);
        }

        /// <summary>
        /// The HP of the servant's class, plus value, raised by rate and by the HP rate its
        /// gradation gives its quality (the star tier below the gradation holds the rates in effect).
        /// </summary>
        public double CalcHpAttrInherit(ServantItemData servant, int value, int rate)
        {
            ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(servant.class_id_);
            if (cfg == null)
            {
                return 0;
            }
            Map<sbyte, ServantInheritanceData> tier;
            ServantInheritanceData data;
            if (servant.gradation_ > 0
                && ServantCfgHelper.Instance.servant_inheritance_.servant_inheritance_.TryGetValue((sbyte)(servant.gradation_ - 1), out tier)
                && tier.TryGetValue(servant.quality_, out data))
            {
                rate += data.hp_rate_;
            }
            return (cfg.hp_ + value) * (1 + rate / 10000.0);
        }
    }
}
