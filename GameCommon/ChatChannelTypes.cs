//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum ChatChannelTypes
{
    CHANNEL_WORLD    = 0,
    CHANNEL_FACTION  = 1,
}
