//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum ActivityRewardItemType
{
    ITEM     = 0,
    COVENANT = 1,
    SERVANT  = 2,
}
