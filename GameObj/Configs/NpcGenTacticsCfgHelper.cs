/*
 * Reads NPC generation tactics from a Thrift binary file. Prepare flattens the two-level
 * pool-then-tactic maps in npc_tactics_ into poolTactics under one packed integer key.
 * MakePoolTacticsKey builds that key, so lookups into poolTactics must use it with the same pool
 * and tactic IDs.
 */
using System;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class NpcGenTacticsCfgHelper : NpcGeneratorTacticsCfg , IBinCfgLoader
    {
        
        private static NpcGenTacticsCfgHelper instance;
        /// <summary>
        /// Keyed by MakePoolTacticsKey(pool, tactic) and filled only by Prepare.
        /// </summary>
        private Map<Int32, NpcGenTactic> poolTactics = new Map<Int32, NpcGenTactic>();

        public NpcGenTacticsCfgHelper()
        {
        }

        public static NpcGenTacticsCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new NpcGenTacticsCfgHelper();
                }

                return instance;

            }
        }

        public void Load()
        {
            BinCfgManager.Load(
                "DataConfig/NpcGenTacticsCfg.bytes",this );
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
        /// Places poolID in the upper 16 bits and tacticID in the lower 16. Example: pool 3 and
        /// tactic 5 give 3 &lt;&lt; 16 = 196608, then | 5 = 196613. With non-negative IDs each pair
        /// gets a distinct key.
        /// </summary>
        public int MakePoolTacticsKey( Int16 poolID , Int16 tacticID )
        {
            int key = 0;
            key = key | Convert.ToInt32( poolID ) << 16 | Convert.ToInt32( tacticID );
            return key;
        }

        public void Prepare()
        {
           
                
            Map<Int16, TacticsNpcSpawnPool>.Enumerator iter = this.npc_tactics_.GetEnumerator();
            while ( iter.MoveNext() )
            {
                Map<Int16, NpcGenTactic>.Enumerator enumerator = iter.Current.Value.npcspawns_.GetEnumerator();
                while ( enumerator.MoveNext() )
                {
                    Int32 key = MakePoolTacticsKey( iter.Current.Key , enumerator.Current.Key );
                    // Uses indexer assignment, so running Prepare again overwrites entries instead
                    // of duplicating them.
                    this.poolTactics[key] = enumerator.Current.Value;
                }
            }
        }
    }
}
