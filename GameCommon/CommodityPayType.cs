//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum CommodityPayType
{
	Silver = 0,
	Gold   = 1,
    Item   = 2,
	Soul   = 3,
	Wakan  = 4,
}
