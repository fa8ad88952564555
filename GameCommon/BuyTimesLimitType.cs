//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BuyTimesLimitType
{
	NOLIMIT   = 0,
	EVERYDAY  = 1,
	TOTAL     = 2,
}
