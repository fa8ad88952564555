//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BusinessState
{
	BEFORE	= 0,				//开始之前
	NOW		= 1,				//活动进行中
	AFTER	= 2,                //结束之后
	INVALID = 3,                //失效中
}
