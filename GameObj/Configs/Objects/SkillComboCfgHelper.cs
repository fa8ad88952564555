/*
 * Holds one shared SkillComboCfg table, read from bytes in OnDataLoaded and written back by
 * ToBytes. GetNextSkill finds the follow-up skill through combos_, first by skill id and then by
 * op type.
 */
using CoreSystem.Basis;
using GameCommon;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 连击配置, read from DataConfig/SkillComboCfg.bytes.
    /// </summary>
    public class SkillComboCfgHelper : SkillComboCfg , IBinCfgLoader
    {
        private static SkillComboCfgHelper instance;
        public static SkillComboCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new SkillComboCfgHelper();
                }
                return instance;
            }
        }

        public void Load()
        {
            BinCfgManager.Load( "DataConfig/SkillComboCfg.bytes", this );
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer();
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer();
        }

        /// <summary>
        /// The skill that follows skillID on an op; 0 when the combo ends there.
        /// </summary>
        public int GetNextSkill( int skillID, SkillOpTypes opType )
        {
            // Example: if combos_ maps skill 10 to {op 1: 11}, an op of 1 on skill 10 gives 11.
            // Any other op or skill keeps the initial 0.
            Map<sbyte, int> ops = null;
            int next = 0;
            if ( combos_.TryGetValue( skillID, out ops ) )
            {
                // The op is cast to sbyte to match the key type of each inner map.
                ops.TryGetValue( (sbyte)opType, out next );
            }
            return next;
        }

        public void Prepare()
        {
        }
    }
}
