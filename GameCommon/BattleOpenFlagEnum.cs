//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BattleOpenFlagEnum
{
    CLOSE=0,
    OPEN = 1,

}
