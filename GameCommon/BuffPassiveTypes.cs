//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum BuffPassiveTypes
{
    CAUSE_EVA_CALC				= 0x02, //闪避过去
	CAUSE_DAMAGE_EFFECT_CALC	= 0x04, //打击伤害结算
	CAUSE_HURT_EFFECT_CALC		= 0x08, //被打击伤害结算
	CAUSE_DAMAGE_AFTER_CALC		= 0x10, //打击伤害后
	CAUSE_HURT_AFTER_CALC		= 0x20, //被打击伤害后
}
