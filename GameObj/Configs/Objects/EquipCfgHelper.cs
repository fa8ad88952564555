using CoreSystem.Basis;

/// <summary>
/// 装备配置 as a table: the equipment classes, which the item table (ItemCfg) holds.
/// </summary>
public class EquipCfg
{
    /// <summary>
    /// The equipment classes by class id.
    /// </summary>
    public Map<int, EquipCfgData> datas_
    {
        get { return GameObj.Configs.ItemCfgHelper.Instance.equips_; }
    }
}

namespace GameObj.Configs
{
    /// <summary>
    /// 装备配置: the equipment classes, which the item table (ItemCfg) holds.
    /// </summary>
    public class EquipCfgHelper : EquipCfg
    {
        private static EquipCfgHelper instance;
        public static EquipCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new EquipCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// An equipment class, or null.
        /// </summary>
        public EquipCfgData Get( int classID )
        {
            EquipCfgData data = null;
            datas_.TryGetValue( classID, out data );
            return data;
        }
    }
}
