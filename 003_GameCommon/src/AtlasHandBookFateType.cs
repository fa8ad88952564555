//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum AtlasHandBookFateType
{
    Servant = 0, 
    Equip	= 1,                    
    Talent	= 2,               
}
