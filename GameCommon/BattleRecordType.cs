//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BattleRecordType
{
    ATTACK = 0,
    DEFENSE = 1
}
