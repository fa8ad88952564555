//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum ChatMessageTypes
{
    MESSAGE_PLAYER    = 0,
    MESSAGE_SYSTEM    = 1, 
}
