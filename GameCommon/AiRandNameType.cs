//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum AiRandNameType
{
    OFFLINE_PVP	 = 0,
    HEGEMONY	 = 1,
}
