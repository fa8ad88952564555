/*
 * Reads NPC pools from a Thrift binary file and picks a random NPC from a pool to build a spawn
 * entry. Prepare wraps every entry of npc_lib in an NpcPoolHelper stored in datas under the same
 * key, and Get returns that wrapper. PerduceNpc combines a random pool item's AI and class with
 * the position, camp and other slot settings taken from the requesting NpcPoolSpawnCfg.
 */
using System;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    /// <summary>
    /// Wraps the loaded NpcPool in data; the constructor fills none of this object's inherited
    /// NpcPool fields, so reads go through data.
    /// </summary>
    public class NpcPoolHelper : NpcPool
    {
        public NpcPool data;
        /// <summary>
        /// One Random shared by every pool, so picks across all pools come from a single sequence.
        /// </summary>
        private static readonly Random sharedRnd = new Random();
        public NpcPoolHelper(NpcPool cfg)
        {
            data = cfg;

        }

        public NpcItem Perduce()
        {
            // Uniform pick in [0, Count). An empty pool gives index 0, so a pool needs at least
            // one item.
            int val=sharedRnd.Next(0,data.npc_pool.Count);
            NpcItem item=data.npc_pool[val];
            return item;
        }

        public NpcSpawnCfg PerduceNpc(NpcPoolSpawnCfg npc)
        {
            NpcSpawnCfg cfg=new NpcSpawnCfg();
            NpcItem item=Perduce();
            cfg.ai_id_=item.ai_id;
            cfg.class_id_=item.class_id;

            cfg.batch_id_ = npc.batch_id_;
            cfg.camp_ = npc.camp_;
            cfg.org_id_ = npc.org_id_;

            cfg.pos_ = npc.pos_;
            cfg.talk_id_ = npc.talk_id_;
            cfg.direction_ = npc.direction_;
            return cfg;
        }

    };
    public class NpcPoolCfgHelper : NpcLib , IBinCfgLoader
    {


        private static NpcPoolCfgHelper instance;
        public Map<Int16, NpcPoolHelper> datas=new Map<Int16, NpcPoolHelper>();

        public NpcPoolCfgHelper( )
        {
        }

        public static NpcPoolCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new NpcPoolCfgHelper( );
                }

                return instance;
            }
        }

        /// <summary>
        /// Logs a missing pool ID and returns null.
        /// </summary>
        public NpcPoolHelper Get(Int16 PoolID)
        {
            
            NpcPoolHelper pool=null;
            if ( !datas.TryGetValue(PoolID, out pool) )
            {
                DebugHelper.Log("npc pool id = "+PoolID.ToString()+"not found.");
            }
            return pool;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/NpcLib.bytes", this);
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

        public void Prepare()
        {
            this.npc_lib.Begin();
            while (this.npc_lib.Next())
            {
                NpcPoolHelper pool = new NpcPoolHelper(this.npc_lib.Value);
                this.datas.Add(this.npc_lib.Key, pool);
            }

        
        }
    }
}
