//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using GameCommon.Net;
using GameCommon.Pool;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameData.NetMsgDef
{
public class MsgScenePlayerEnterSceneRequest : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 12, 40 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePlayerEnterSceneRequest body_ = new ScenePlayerEnterSceneRequest();

	public MsgScenePlayerEnterSceneRequest():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePlayerEnterSceneRequest>(ref body_) ;   
	}
}
public class MsgScenePlayerEnterSceneRespone : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 41 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePlayerEnterSceneResponeGC body_ = new ScenePlayerEnterSceneResponeGC();

	public MsgScenePlayerEnterSceneRespone():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePlayerEnterSceneResponeGC>(ref body_) ;   
	}
}
public class MsgScenePlayerBackToRoleSelectRequest : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 12, 38 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePlayerBackToRoleSelectRequest body_ = new ScenePlayerBackToRoleSelectRequest();

	public MsgScenePlayerBackToRoleSelectRequest():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePlayerBackToRoleSelectRequest>(ref body_) ;   
	}
}
public class MsgScenePlayerBackToRoleSelectRespone : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 39 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePlayerBackToRoleSelectRespone body_ = new ScenePlayerBackToRoleSelectRespone();

	public MsgScenePlayerBackToRoleSelectRespone():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePlayerBackToRoleSelectRespone>(ref body_) ;   
	}
}
public class MsgScenePlayerChangeSceneRequest : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 12, 42 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePlayerChangeSceneRequest body_ = new ScenePlayerChangeSceneRequest();

	public MsgScenePlayerChangeSceneRequest():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePlayerChangeSceneRequest>(ref body_) ;   
	}
}
public class MsgScenePlayerChangeSceneRespone : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 43 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePlayerChangeSceneResponeGC body_ = new ScenePlayerChangeSceneResponeGC();

	public MsgScenePlayerChangeSceneRespone():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePlayerChangeSceneResponeGC>(ref body_) ;   
	}
}
public class MsgScenePlayerSceneInitComplete : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 12, 45 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePlayerSceneInitComplete body_ = new ScenePlayerSceneInitComplete();

	public MsgScenePlayerSceneInitComplete():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePlayerSceneInitComplete>(ref body_) ;   
	}
}
public class MsgPlayerEnterAoi : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 4, 1 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public PlayerEnterAoi body_ = new PlayerEnterAoi();

	public MsgPlayerEnterAoi():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<PlayerEnterAoi>(ref body_) ;   
	}
}
public class MsgCreatureLeaveAoiGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 4, 2 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public CreatureLeaveAoi body_ = new CreatureLeaveAoi();

	public MsgCreatureLeaveAoiGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<CreatureLeaveAoi>(ref body_) ;   
	}
}
public class MsgSceneOperationCG : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 12, 54 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public SceneOperation body_ = new SceneOperation();

	public MsgSceneOperationCG():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<SceneOperation>(ref body_) ;   
	}
}
public class MsgSceneOperationGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 54 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public SceneOperation body_ = new SceneOperation();

	public MsgSceneOperationGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<SceneOperation>(ref body_) ;   
	}
}
public class MsgSceneRpcCallCG : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 12, 55 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public SceneRpcCallCG body_ = new SceneRpcCallCG();

	public MsgSceneRpcCallCG():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<SceneRpcCallCG>(ref body_) ;   
	}
}
public class MsgSceneRpcCallGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 55 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public SceneRpcCallGC body_ = new SceneRpcCallGC();

	public MsgSceneRpcCallGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<SceneRpcCallGC>(ref body_) ;   
	}
}
public class MsgScenePvpOverGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 57 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePvpOver body_ = new ScenePvpOver();

	public MsgScenePvpOverGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePvpOver>(ref body_) ;   
	}
}
public class MsgSceneMissionRewardGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 59 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public SceneMissionReward body_ = new SceneMissionReward();

	public MsgSceneMissionRewardGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<SceneMissionReward>(ref body_) ;   
	}
}
public class MsgSceneMissionScoresGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 61 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public SceneMissionScores body_ = new SceneMissionScores();

	public MsgSceneMissionScoresGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<SceneMissionScores>(ref body_) ;   
	}
}
public class MsgSceneMissionRenewScoreGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 62 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public MissionScoreInfo score_;

	public MsgSceneMissionRenewScoreGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<MissionScoreInfo>(ref score_) ;   
	}
}
public class MsgScenePlayerMatchInstanceSuccessGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 12, 29 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ScenePlayerMatchInstanceSuccess body_ = new ScenePlayerMatchInstanceSuccess();

	public MsgScenePlayerMatchInstanceSuccessGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ScenePlayerMatchInstanceSuccess>(ref body_) ;   
	}
}
public class MsgMiscServantSeekHeroRspGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 24 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public MiscServantSeekHeroRsp body_ = new MiscServantSeekHeroRsp();

	public MsgMiscServantSeekHeroRspGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<MiscServantSeekHeroRsp>(ref body_) ;   
	}
}
public class MsgPvpRequestOfflinePvpListRsp : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 18, 2 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public PvpRequestOfflinePvpListRsp body_ = new PvpRequestOfflinePvpListRsp();

	public MsgPvpRequestOfflinePvpListRsp():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<PvpRequestOfflinePvpListRsp>(ref body_) ;   
	}
}
public class SceneOperationPool : ObjectPool 
{
	public static SceneOperationPool   Instance
	{
		get 
		{
			if(instance == null)
			{
				instance = new SceneOperationPool();
			}
			return SceneOperationPool.instance;
		}
	}
	private static SceneOperationPool   instance;


	public SceneOperationPool():base()
	{
		
	}
}

}
