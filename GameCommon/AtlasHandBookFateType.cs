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
    /// <summary>The atlas window's kinds, by its tabs: servants, talents, equipment.</summary>
    ServantFate = 0,
    TalentFate = 1,
    equipadjustCfgFate = 2,
}
