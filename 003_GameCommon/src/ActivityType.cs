//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum ActivityType
{
    JBPActivity			= 0,
    DefendActivity		= 1,
	TaskActivity		= 2,
	SignActivity		= 3,
	EatChickenActivity	= 4,
	CostSignActivity	= 5,
}
