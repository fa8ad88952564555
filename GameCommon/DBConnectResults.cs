//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum DBConnectResults
{
	RET_SUCCESS	= 0,
	RET_FAILED	= 1,
}
