using CoreSystem.Basis;
using GameObj.Configs;

namespace GameObj.Assistant
{
    /// <summary>
    /// 属性合计：attribute totals (of the assist servants ...) that go into the fight point and the
    /// bonuses given to the fighting servant.
    /// </summary>
    public class FightPointCalcData
    {
        private Map<int, double> attrs = new Map<int, double>();

        public double GetResult(AttrTypes type)
        {
            double value = 0;
            attrs.TryGetValue((int)type, out value);
            return value;
        }
    }

    /// <summary>
    /// 数值计算
    /// </summary>
    public class CalcFunctionHelper
    {
        private static CalcFunctionHelper instance;
        public static CalcFunctionHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CalcFunctionHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// A learned skill's hurt rate at a level: the level-1 rate plus its growth per level.
        /// </summary>
        public double CalcSkillHurtRate(SkillLearnCfgData learnData, int skillLevel, ServantItemData servant)
        {
            return learnData.hurt_rate_ + learnData.hurt_rate_grow_ * (skillLevel - 1);
        }

        /// <summary>
        /// A learned skill's time value (a duration it gives) at a level.
        /// </summary>
        public double CalcSkillTimeRelatedVal(SkillLearnCfgData learnData, int skillLevel, ServantItemData servant)
        {
            return learnData.time_val_ + learnData.time_val_grow_ * (skillLevel - 1);
        }
    }
}
