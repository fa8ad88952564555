//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BlockType
{
    STUFF_BLOCK    = 0,
    EQUIP_BLOCK    = 1,
    TALENT_BLOCK = 2,
}
