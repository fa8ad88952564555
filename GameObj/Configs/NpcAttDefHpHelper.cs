/*
 * Singleton lookup of attack, defence and hp values by NPC class ID, read from a Thrift binary
 * file. Its Instance also has a setter, so the shared object can be replaced.
 */
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class NpcAttDefHpHelper : NpcAttDefHp , IBinCfgLoader
    {


        private static NpcAttDefHpHelper instance;
        public NpcAttDefHpHelper()
        {
        }

        public static NpcAttDefHpHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new NpcAttDefHpHelper();
                }
                return instance;
            }
            // Assigning replaces the shared object for every later caller; assigning null makes
            // the next get create a fresh, empty helper.
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// att_def_hp starts as null and is returned as TryGetValue leaves it, with the boolean
        /// result ignored.
        /// </summary>
        public AttDefHp Get( short npc_class_id )
        {
            AttDefHp att_def_hp=null;
            npc_attdefhp.TryGetValue(npc_class_id,out att_def_hp);

            return att_def_hp;
        }

        public void Load()
        {
            BinCfgManager.Load(
                "DataConfig/NpcAttDefHpLib.bytes" , this );
        }

        public void OnDataLoaded( byte[] bytes )
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        public byte[] ToBytes()
        {
            TMemoryBuffer trans = new TMemoryBuffer( );
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer( );
        }

        public void Prepare()
        {
         
        }
    }
}
