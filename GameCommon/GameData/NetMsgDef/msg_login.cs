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
public class MsgLoginRequest : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 1, 2 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LoginRequest body_ = new LoginRequest();

	public MsgLoginRequest():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LoginRequest>(ref body_) ;   
	}
}
public class MsgLoginRespone : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 1, 3 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LoginRespone body_ = new LoginRespone();

	public MsgLoginRespone():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LoginRespone>(ref body_) ;   
	}
}
public class MsgLogoutRequest : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 1, 4 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LogoutRequest body_ = new LogoutRequest();

	public MsgLogoutRequest():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LogoutRequest>(ref body_) ;   
	}
}
public class MsgLoginCreatePlayerRequestCG : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 1, 6 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LoginCreatePlayerRequestCG body_ = new LoginCreatePlayerRequestCG();

	public MsgLoginCreatePlayerRequestCG():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LoginCreatePlayerRequestCG>(ref body_) ;   
	}
}
public class MsgLoginCreatePlayerResponeGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 1, 7 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LoginCreatePlayerResponeGC body_ = new LoginCreatePlayerResponeGC();

	public MsgLoginCreatePlayerResponeGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LoginCreatePlayerResponeGC>(ref body_) ;   
	}
}
public class MsgLoginSelectFirstServantRequestCG : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 1, 8 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LoginSelectFirstServantRequestCG body_ = new LoginSelectFirstServantRequestCG();

	public MsgLoginSelectFirstServantRequestCG():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LoginSelectFirstServantRequestCG>(ref body_) ;   
	}
}
public class MsgLoginSelectFirstServantResponeGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 1, 9 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LoginSelectFirstServantResponeGC body_ = new LoginSelectFirstServantResponeGC();

	public MsgLoginSelectFirstServantResponeGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LoginSelectFirstServantResponeGC>(ref body_) ;   
	}
}
public class MsgGenRandNameRequestCG : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 1, 10 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public GenRandNameRequestCG body_ = new GenRandNameRequestCG();

	public MsgGenRandNameRequestCG():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<GenRandNameRequestCG>(ref body_) ;   
	}
}
public class MsgGenRandNameResponeGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 1, 11 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public GenRandNameResponeGC body_ = new GenRandNameResponeGC();

	public MsgGenRandNameResponeGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<GenRandNameResponeGC>(ref body_) ;   
	}
}
public class MsgLoginDeletePlayerRequestCG : MsgHeader
{
	public static int opCode = MakeOpCode ( 1, 1, 13 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LoginDeletePlayerRequestCG body_ = new LoginDeletePlayerRequestCG();

	public MsgLoginDeletePlayerRequestCG():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LoginDeletePlayerRequestCG>(ref body_) ;   
	}
}
public class MsgLoginDeletePlayerResponeGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 1, 14 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public LoginDeletePlayerResponeGC body_ = new LoginDeletePlayerResponeGC();

	public MsgLoginDeletePlayerResponeGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<LoginDeletePlayerResponeGC>(ref body_) ;   
	}
}

}
