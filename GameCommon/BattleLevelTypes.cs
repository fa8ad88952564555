//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BattleLevelTypes
{
    NORMAL = 0,
    ELITE = 1,
	HERO=2,
}
