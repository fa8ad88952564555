//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BusinessType
{
	ACCUMRECHARGE			= 0,                    //累计充值
	ACCUMCONSUME            = 1,                    //累计消费         
	ITEMEXCHANGE			= 2,                    //道具兑换
	MAX				    	= 3,
}
