using GameObj.Configs;

namespace GameObj.Assistant
{
    /// <summary>
    /// 数值计算: equipment (its extra attributes, stars and values) and servants' experience.
    /// </summary>
    public partial class CalcFunctionHelper
    {
        /// <summary>
        /// The extra attributes of an equipment (ItemDataBase.ex_attrs_ keys).
        /// </summary>
        public enum EquipAttr
        {
            strength_lv = 0,
            grade = 1,
            quality = 2,
        }

        /// <summary>
        /// What an item's icon shows.
        /// </summary>
        public enum ItemAttr
        {
            icon = 0,
        }

        /// <summary>
        /// An extra attribute of an equipment; its quality, when it keeps none, is its class's.
        /// </summary>
        public short GetEquipExAttr(EquipAttr type, ItemDataBase item)
        {
            return GetEquipExAttr((sbyte)type, item);
        }

        /// <summary>
        /// An extra attribute (EquipAttr) of an equipment; its quality, when it keeps none, is its
        /// class's.
        /// </summary>
        public short GetEquipExAttr(sbyte type, ItemDataBase item)
        {
            short value = 0;
            if (item.ex_attrs_.TryGetValue(type, out value))
            {
                return value;
            }
            if (type == (sbyte)EquipAttr.quality)
            {
                ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(item.class_id_);
                return cfg != null ? (short)cfg.data.quality_ : (short)0;
            }
            return 0;
        }

        /// <summary>
        /// The most stars an equipment of the quality can get: blue (2) and purple (3) ones have a
        /// limit, the others none.
        /// </summary>
        public int GetMaxStar(short quality)
        {
            if (quality == (short)EquipQulityColors.BLUE)
            {
                return GlobalConstCfgHelper.Instance.upstar_limit_blue;
            }
            if (quality == (short)EquipQulityColors.PURPLE)
            {
                return GlobalConstCfgHelper.Instance.upstar_limit_purple;
            }
            return 0;
        }

        /// <summary>
        /// A quality's factor: each quality adds 0.2.
        /// </summary>
        public static double TurnQuality(sbyte quality)
        {
            return quality * 0.2;
        }

        /// <summary>
        /// How much more an equipment of the quality gives than one of its class's own quality:
        /// each quality above doubles it.
        /// </summary>
        private double QualityRate(short quality, EquipCfgData cfg)
        {
            return System.Math.Pow(2, (TurnQuality((sbyte)quality) - TurnQuality(cfg.default_quality_)) / 0.2);
        }

        /// <summary>
        /// The base attribute of an equipment class in a quality.
        /// </summary>
        public double EquipBaseAttr(short quality, int classID, sbyte attrType)
        {
            EquipCfgData cfg = EquipCfgHelper.Instance.Get(classID);
            return cfg != null ? cfg.base_attr_ * QualityRate(quality, cfg) : 0;
        }

        /// <summary>
        /// What each strengthen level adds to the base attribute of an equipment class in a quality.
        /// </summary>
        public double EquipStrengthenUpAttr(short quality, int classID, sbyte attrType)
        {
            EquipCfgData cfg = EquipCfgHelper.Instance.Get(classID);
            return cfg != null ? cfg.grow_attr_ * QualityRate(quality, cfg) : 0;
        }

        /// <summary>
        /// The attribute of an equipment of a class in a quality, at a star and strengthen level:
        /// the base and the growth of its levels, raised by its star's rate (ten-thousandths).
        /// </summary>
        public int EquipAttrValue(short quality, int star, int strengthenLevel, int classID)
        {
            double value = EquipBaseAttr(quality, classID, 0) + EquipStrengthenUpAttr(quality, classID, 0) * strengthenLevel;
            EquipStarUpData starData = EquipStarUpCfgHelper.Instance.Get((short)star);
            if (starData != null)
            {
                value *= 1 + starData.add_exter_attr / 10000.0;
            }
            return (int)value;
        }

        /// <summary>
        /// The experience a servant has in all: what its level took and what it has of the next.
        /// </summary>
        public long GetServantAllExp(ServantItemData servant)
        {
            return LevelExpCfgHelper.Instance.GetServantAllExpFromLevel(servant.level_, servant) + servant.level_expr_;
        }

        /// <summary>
        /// The level a servant reaches with that experience in all: the highest whose experience it
        /// has.
        /// </summary>
        public int GetServantLevelFromAllExp(long allExp, ServantItemData servant)
        {
            int level = 1;
            while (LevelExpCfgHelper.Instance.data_.ContainsKey((short)(level + 1)) && LevelExpCfgHelper.Instance.GetServantAllExpFromLevel((short)(level + 1), servant) <= allExp)
            {
                level++;
            }
            return level;
        }

        /// <summary>
        /// A sum of money as shown.
        /// </summary>
        public string ConvertLongToString(long value)
        {
            return value.ToString();
        }
    }
}
