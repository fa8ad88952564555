//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BaseGameStateIDs : int 
{
    BGS_INVALID						= 0,
    BGS_SPAWN						= 1,
    BGS_FREE						= 2,
    BGS_FIGHT						= 3,
    BGS_DIE							= 4,
    BGS_PATROL						= 5,
    BGS_BACK_TO_RESPAWN_POS			= 6,
    BGS_ALERT						= 7,
    BGS_FOLLOW						= 8,
    BGS_TRANSMIT					= 9,
    BGS_TRANSMIT_COMPLETE			= 10,
    BGS_MATCH_INSTANCE				= 11,
	BGS_HEGEMONY_MATCH				= 12,
    BGS_REMOVE						= 13,
    BGS_DISCONNECT					= 14,
    BGS_LEAVE_SCENE					= 15,
    BGS_EXIT_SCENE                 	 = 16,
    BGS_TASK						= 17,
	BGS_MAX							= 18,
}
