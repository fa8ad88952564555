//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BuffTypes
{
    NONE         = 0x01,     //中性
    BENEFICIAL   = 0x02,     //增益
    HARMFUL      = 0x04,     //减益
    TALENT       = 0x08,     //天赋
}
