//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum AttrTypes : int
{
    ATTR_ATK				= 0,
    ATTR_DEF				= 1,
    ATTR_HP					= 2,
    ATTR_HIT				= 3,
    ATTR_CRT				= 4,
    ATTR_EVA				= 5,
    ATTR_SPEED				= 6,

    ATTR_ATK_NEGLECT		= 7,
    ATTR_DEF_NEGLECT		= 8,
    ATTR_DODGE				= 9,
    ATTR_NOHIT				= 10,
    ATTR_DAMAGE_INCREASE	= 11,
    ATTR_HURT_DECREASE		= 12,
    ATTR_HURT_REFLECT		= 13,
    ATTR_SUCK_HP			= 14,

    ATTR_ATK_NEGLECT_RATE	= 15,
    ATTR_DEF_NEGLECT_RATE	= 16,
    ATTR_DODGE_RATE			= 17,
    ATTR_NOHIT_RATE			= 18,
    ATTR_DAMAGE_INCREASE_RATE = 19,
    ATTR_HURT_DECREASE_RATE	  = 20,
    ATTR_HURT_REFLECT_RATE	  = 21,
    ATTR_SUCK_HP_RATE			= 22,

	ATTR_HURT_ANGER				= 23,
	ATTR_DAMAGE_ANGER		    = 24,	

	ATTR_MAX
}
