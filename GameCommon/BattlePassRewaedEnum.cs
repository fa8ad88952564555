//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BattlePassRewaedEnum
{
    NormalPassReward = 0,
    NormalPerfectReward = 1,
    ElitePassReward = 2,
    ElitePerfectReward = 3,
}
