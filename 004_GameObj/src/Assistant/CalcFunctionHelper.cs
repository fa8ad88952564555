using CoreSystem.Basis;
using GameCommon;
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

        public void Add(AttrTypes type, double value)
        {
            attrs[(int)type] = GetResult(type) + value;
        }

        public void Clear()
        {
            attrs.Clear();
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
        /// Sums the attributes of the assisting servants of a bag.
        /// </summary>
        public void CalcTotalAssistData(Map<long, ServantItemData> servants, FightPointCalcData data)
        {
            data.Clear();
            var iter = servants.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value.status_ == (sbyte)ServantStatus.SERVANT_ASSIST)
                    AddServantAttrs(iter.Current.Value, data);
            }
        }

        /// <summary>
        /// Sums the attributes of assisting servants by slot.
        /// </summary>
        public void CalcTotalAssistData(Map<sbyte, ServantItemData> servants, FightPointCalcData data)
        {
            data.Clear();
            var iter = servants.GetEnumerator();
            while (iter.MoveNext())
                AddServantAttrs(iter.Current.Value, data);
        }

        private static void AddServantAttrs(ServantItemData servant, FightPointCalcData data)
        {
            ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(servant.class_id_);
            if (cfg == null)
                return;
            data.Add(AttrTypes.ATTR_ATK, cfg.atk_);
            data.Add(AttrTypes.ATTR_DEF, cfg.def_);
            data.Add(AttrTypes.ATTR_HP, cfg.hp_);
        }

        /// <summary>
        /// 战斗力: attack plus defence plus a tenth of HP, of the fighting servants and the assist
        /// totals.
        /// </summary>
        public int GetPlayerFightPoint(FullPlayerInfo player, FightPointCalcData assist)
        {
            Map<sbyte, ServantItemData> fighting = new Map<sbyte, ServantItemData>();
            var iter = player.servant_bag_data_.fight_servant_guid_.GetEnumerator();
            while (iter.MoveNext())
            {
                ServantItemData servant = null;
                if (player.servant_bag_data_.items_.TryGetValue(iter.Current.Value.guid_, out servant))
                    fighting[iter.Current.Key] = servant;
            }
            return GetPlayerFightPoint(fighting, assist);
        }

        public int GetPlayerFightPoint(Map<sbyte, ServantItemData> fightServants, FightPointCalcData assist)
        {
            FightPointCalcData total = new FightPointCalcData();
            var iter = fightServants.GetEnumerator();
            while (iter.MoveNext())
                AddServantAttrs(iter.Current.Value, total);
            double atk = total.GetResult(AttrTypes.ATTR_ATK) + assist.GetResult(AttrTypes.ATTR_ATK);
            double def = total.GetResult(AttrTypes.ATTR_DEF) + assist.GetResult(AttrTypes.ATTR_DEF);
            double hp = total.GetResult(AttrTypes.ATTR_HP) + assist.GetResult(AttrTypes.ATTR_HP);
            return (int)(atk + def + hp / 10);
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
