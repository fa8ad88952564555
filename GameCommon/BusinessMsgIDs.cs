//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BusinessMsgIDs
{
	BUSINESS_UPDATE_WD		= 0,									//WorldServer通知DBServer更新数据
	BUSINESS_UPDATE_DW		= 1,									//DBServer通知WorldServer更新数据
	BUSINESS_UPDATE_DD_REQ	= 2,									//delegateDB内部的更新数据请求
	BUSINESS_UPDATE_DD_RSP	= 3,									//delegateDB内部的更新数据回应
    BUSINESS_UPDATE_SG      = 4,                                    //DBServer通知GateServer更新数据
	BUSINESS_REQUEST_WD		= 5,									//场景Server直接向WorldServer请求营业额数据
	BUSINESS_REQUEST_DW		= 6,									//WorldServer直接向场景Server回复营业额数据
	BUSINESS_REQUEST_DD_REQ	= 7,									//delegateDB内部的获取数据请求
	BUSINESS_REQUEST_DD_RSP	= 8,									//delegateDB内部的获取数据回应
	BUSINESS_CLOSE_WD		= 9,									//DBServer关闭后通知WorldServer
	BUSINESS_CLOSE_DD_REQ	= 10,									//delegateDB的关闭请求
	BUSINESS_OPEN_WS		= 11,									//通知WorldServer加入一个ActivityServer
	BUSINESS_REMOVE_WS		= 12,									//通知WorldServer移除一个ActivityServer
}
