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
	/// <summary>An activity scene played as a mission: leaving it checks the mission.</summary>
	Mission				= 6,
	/// <summary>An activity scene played as a battle: leaving it leaves the room.</summary>
	Battle				= 7,
	/// <summary>The servant-advance activity (副将进阶).</summary>
	ServantAdvance		= 8,
	/// <summary>The goblin mine.</summary>
	GoblinMine			= 9,
}
