/*
 * Maps a list ID to configured event-call strings, read from a Thrift binary file, and turns them
 * into EventCall objects. GetCallList looks up the strings through Get and parses each one with
 * EventParser.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

namespace GameObj.Configs
{
    public class RobActionCfgHelper : RobActionPoolCfg , IBinCfgLoader
    {


        


        private static RobActionCfgHelper instance;

        public RobActionCfgHelper()
        {
        }

        public static RobActionCfgHelper Instance
        {
            get
            {
                if ( instance == null )
                {
                    instance = new RobActionCfgHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Appends to call_list_out without clearing it. Entries that EventParser returns as null
        /// are skipped, so the output can hold fewer calls than the configured list. An unknown
        /// list ID writes a console message and leaves the output untouched.
        /// </summary>
        public void GetCallList( short list_id , List<EventCall> call_list_out )
        {
            List<string> cfg_calls = Get( list_id );
            if ( cfg_calls == null )
            {
                Console.WriteLine( "call list not found" );
                return;
            }

            for ( int i = 0 ; i < cfg_calls.Count ; i++ )
            {
                string cfg_call = cfg_calls[i];

                EventCall call = EventParser.Instance.Parse( cfg_call );
                if ( call == null )
                    continue;

                call_list_out.Add( call );
            }
        }

        /// <summary>
        /// Any exception raised by the rob_action_map lookup is swallowed and returned as null,
        /// which GetCallList treats as a missing list.
        /// </summary>
        public List<string> Get( short key_ )
        {
            try
            {
                return rob_action_map[key_];
            }
            catch
            {
                return null;
            }
        }

        public void Load()
        {
            BinCfgManager.Load(
                "DataConfig/RobActionCfg.bytes" , this );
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

        }
    }
}
