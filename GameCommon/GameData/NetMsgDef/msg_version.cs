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
public class MsgVersionCheckRequest : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 0, 0 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public MessageVersionCheckRequest body_ = new MessageVersionCheckRequest();

	public MsgVersionCheckRequest():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<MessageVersionCheckRequest>(ref body_) ;   
	}
}
public class MsgVersionCheckRespone : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 0, 0 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public MessageVersionCheckRespone body_ = new MessageVersionCheckRespone();

	public MsgVersionCheckRespone():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<MessageVersionCheckRespone>(ref body_) ;   
	}
}
public class MsgRequestServersListCA : MsgHeader
{
	public static int opCode = MakeOpCode ( 17, 0, 1 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public RequestServersList body_ = new RequestServersList();

	public MsgRequestServersListCA():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<RequestServersList>(ref body_) ;   
	}
}
public class MsgRequestServersListAC : MsgHeader
{
	public static int opCode = MakeOpCode ( 18, 0, 2 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public RequestServersList body_ = new RequestServersList();

	public MsgRequestServersListAC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<RequestServersList>(ref body_) ;   
	}
}
public class MsgRequestValiLoginCA : MsgHeader
{
	public static int opCode = MakeOpCode ( 17, 17, 14 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ValiLogin body_ = new ValiLogin();

	public MsgRequestValiLoginCA():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ValiLogin>(ref body_) ;   
	}
}
public class MsgRequestValiLoginRspAC : MsgHeader
{
	public static int opCode = MakeOpCode ( 18, 17, 16 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ValiLoginRsp body_ = new ValiLoginRsp();

	public MsgRequestValiLoginRspAC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ValiLoginRsp>(ref body_) ;   
	}
}
public class MsgRequestRegisterCDKeyCA : MsgHeader
{
	public static int opCode = MakeOpCode ( 17, 17, 15 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ValiLogin body_ = new ValiLogin();

	public MsgRequestRegisterCDKeyCA():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ValiLogin>(ref body_) ;   
	}
}

}
