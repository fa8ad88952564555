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
public class MsgMiscGetCommonEmailGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 52 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public InformReceiveEmailBC body_ = new InformReceiveEmailBC();

	public MsgMiscGetCommonEmailGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<InformReceiveEmailBC>(ref body_) ;   
	}
}
public class MsgMiscSendEmailResultGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 53 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public SendEmailInfoResult body_ = new SendEmailInfoResult();

	public MsgMiscSendEmailResultGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<SendEmailInfoResult>(ref body_) ;   
	}
}
public class MsgMiscReceiveEmailListGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 54 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public EmailInfoListData body_ = new EmailInfoListData();

	public MsgMiscReceiveEmailListGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<EmailInfoListData>(ref body_) ;   
	}
}
public class MsgMiscAddOrUpdateEmailGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 55 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public AddOrUpdateEmail body_ = new AddOrUpdateEmail();

	public MsgMiscAddOrUpdateEmailGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<AddOrUpdateEmail>(ref body_) ;   
	}
}
public class MsgMiscSendEmailBodyGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 56 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public GetEmailInfoBodyDataRsp body_ = new GetEmailInfoBodyDataRsp();

	public MsgMiscSendEmailBodyGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<GetEmailInfoBodyDataRsp>(ref body_) ;   
	}
}
public class MsgMiscDeleteEmailResultGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 58 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public DeleteEmailInfoDataResponse body_ = new DeleteEmailInfoDataResponse();

	public MsgMiscDeleteEmailResultGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<DeleteEmailInfoDataResponse>(ref body_) ;   
	}
}
public class MsgLogFirstPassMissionCG : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 16, 9 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LogFirstPassMissionInfo body_ = new LogFirstPassMissionInfo();

	public MsgLogFirstPassMissionCG():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LogFirstPassMissionInfo>(ref body_) ;   
	}
}
public class MsgUpdateBusinessGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 19, 4 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public UpdateBusinessSG body_ = new UpdateBusinessSG();

	public MsgUpdateBusinessGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<UpdateBusinessSG>(ref body_) ;   
	}
}
public class MsgPlayerUpdateDailyGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 62 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public PlayerDailyUpdateInfo body_ = new PlayerDailyUpdateInfo();

	public MsgPlayerUpdateDailyGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<PlayerDailyUpdateInfo>(ref body_) ;   
	}
}
public class MsgMiscTalentLevelUpInfo : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 8, 32 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public TalentLevelUpInfo body_ = new TalentLevelUpInfo();

	public MsgMiscTalentLevelUpInfo():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<TalentLevelUpInfo>(ref body_) ;   
	}
}
public class MsgPool : ObjectPool 
{
	public static MsgPool   Instance
	{
		get 
		{
			if(instance == null)
			{
				instance = new MsgPool();
			}
			return MsgPool.instance;
		}
	}
	private static MsgPool   instance;


	public MsgPool():base()
	{
		
	}
}

}
