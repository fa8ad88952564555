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
    public partial class CalcFunctionHelper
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

        /// <summary>
        /// Sums the attributes of a list of assisting servants (an AI team's).
        /// </summary>
        public void CalcTotalAssistData(System.Collections.Generic.List<ServantItemData> servants, FightPointCalcData data)
        {
            data.Clear();
            for (int i = 0; i < servants.Count; ++i)
                AddServantAttrs(servants[i], data);
        }

        /// <summary>
        /// One servant's share of a fight point, with the team's assist totals.
        /// </summary>
        public int GetServantFightPoint(ServantItemData servant, FightPointCalcData assist)
        {
            Map<sbyte, ServantItemData> one = new Map<sbyte, ServantItemData>();
            one[0] = servant;
            return GetPlayerFightPoint(one, assist);
        }

        /// <summary>
        /// An AI team's fight point: its fighting servants with its assist totals.
        /// </summary>
        public int GetAIFightPoint(FightServant team)
        {
            FightPointCalcData assist = new FightPointCalcData();
            CalcTotalAssistData(team.assist_servants_, assist);
            Map<sbyte, ServantItemData> fighting = new Map<sbyte, ServantItemData>();
            for (int i = 0; i < team.fight_servants_.Count; ++i)
                fighting[(sbyte)i] = team.fight_servants_[i];
            return GetPlayerFightPoint(fighting, assist);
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

        /// <summary>
        /// 争霸AI战斗力: an AI opponent (no real owner) is as strong as the player who attacks it,
        /// the fight point of the player's fighting servants.
        /// </summary>
        public static double CalcHegemonyAiFightPoint(FullPlayerInfo player, HegemonyFullData data)
        {
            return Instance.GetPlayerFightPoint(player, new FightPointCalcData());
        }

        private FightPointCalcData lastResult = new FightPointCalcData();

        /// <summary>
        /// An attribute of the last fight point calculated: the servants' total with the assist
        /// totals.
        /// </summary>
        public double GetAttrCalcResult(AttrTypes type)
        {
            return lastResult.GetResult(type);
        }

        /// <summary>
        /// The highest fight point calculated so far.
        /// </summary>
        public int MaxFightPoint { get; private set; }

        public int GetPlayerFightPoint(Map<sbyte, ServantItemData> fightServants, FightPointCalcData assist)
        {
            FightPointCalcData total = new FightPointCalcData();
            var iter = fightServants.GetEnumerator();
            while (iter.MoveNext())
                AddServantAttrs(iter.Current.Value, total);
            double atk = total.GetResult(AttrTypes.ATTR_ATK) + assist.GetResult(AttrTypes.ATTR_ATK);
            double def = total.GetResult(AttrTypes.ATTR_DEF) + assist.GetResult(AttrTypes.ATTR_DEF);
            double hp = total.GetResult(AttrTypes.ATTR_HP) + assist.GetResult(AttrTypes.ATTR_HP);
            lastResult.Clear();
            lastResult.Add(AttrTypes.ATTR_ATK, atk);
            lastResult.Add(AttrTypes.ATTR_DEF, def);
            lastResult.Add(AttrTypes.ATTR_HP, hp);
            int fightPoint = (int)(atk + def + hp / 10);
            if (fightPoint > MaxFightPoint)
                MaxFightPoint = fightPoint;
            return fightPoint;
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
