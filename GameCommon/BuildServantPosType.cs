//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


//不要乱动 用DATA里面的SERVANT_COUNT数
public enum BuildServantPosType
{
	DEFAULT= 0, 
}
