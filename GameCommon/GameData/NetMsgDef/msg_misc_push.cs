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
public class MsgMiscUpdatePlayerSelfLookingDataGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 11 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public UpdatePlayerSelfLookingData body_ = new UpdatePlayerSelfLookingData();

	public MsgMiscUpdatePlayerSelfLookingDataGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<UpdatePlayerSelfLookingData>(ref body_) ;   
	}
}
public class MsgMiscUpdatePlayerSelfLookingAllDataGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 12 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public UpdatePlayerSelfLookingAllData body_ = new UpdatePlayerSelfLookingAllData();

	public MsgMiscUpdatePlayerSelfLookingAllDataGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<UpdatePlayerSelfLookingAllData>(ref body_) ;   
	}
}
public class MsgMiscBagDataChangeGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 15 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public BagDataChanges body_ = new BagDataChanges();

	public MsgMiscBagDataChangeGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<BagDataChanges>(ref body_) ;   
	}
}
public class MsgMiscServantDataChangeGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 17 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ServantDataChanges body_ = new ServantDataChanges();

	public MsgMiscServantDataChangeGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ServantDataChanges>(ref body_) ;   
	}
}
public class MsgMiscActivityChangeGC : MsgHeader
{
	public static int OpCode = MakeOpCode ( 2, 8, 19 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ActivityDataChange body_ = new ActivityDataChange();

	public MsgMiscActivityChangeGC():base( OpCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ActivityDataChange>(ref body_) ;   
	}
}
public class MsgMiscAutoMissionChanges : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 20 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public AutoMissionChangeData body_ = new AutoMissionChangeData();

	public MsgMiscAutoMissionChanges():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<AutoMissionChangeData>(ref body_) ;   
	}
}
public class MsgMiscCreatureADHChanges : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 21 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public CreatureADHChanges body_ = new CreatureADHChanges();

	public MsgMiscCreatureADHChanges():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<CreatureADHChanges>(ref body_) ;   
	}
}
public class MsgMiscServantEmployLibUpdates : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 22 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ServantEmployLibData body_ = new ServantEmployLibData();

	public MsgMiscServantEmployLibUpdates():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ServantEmployLibData>(ref body_) ;   
	}
}
public class MsgMiscServantEmployRspMsgGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 23 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ServantEmployRspData body_ = new ServantEmployRspData();

	public MsgMiscServantEmployRspMsgGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ServantEmployRspData>(ref body_) ;   
	}
}
public class MsgMiscBroadCastDirtyFlagUpdateToPlayer : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 26 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public DirtyFlagUpdate body_ = new DirtyFlagUpdate();

	public MsgMiscBroadCastDirtyFlagUpdateToPlayer():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<DirtyFlagUpdate>(ref body_) ;   
	}
}
public class MsgMiscBroadCastMessage : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 27 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public BroadCastMessageData body_ = new BroadCastMessageData();

	public MsgMiscBroadCastMessage():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<BroadCastMessageData>(ref body_) ;   
	}
}
public class MsgMiscRankListGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 28 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public RankListData body_ = new RankListData();

	public MsgMiscRankListGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<RankListData>(ref body_) ;   
	}
}
public class MsgMiscRankServantDataGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 31 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public RankServantData body_ = new RankServantData();

	public MsgMiscRankServantDataGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<RankServantData>(ref body_) ;   
	}
}
public class MsgMiscShopInfoGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 33 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ShopInfoData body_ = new ShopInfoData();

	public MsgMiscShopInfoGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ShopInfoData>(ref body_) ;   
	}
}
public class MsgMiscPurchaseTrackChangeGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 34 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public PurchaseTrackChanges body_ = new PurchaseTrackChanges();

	public MsgMiscPurchaseTrackChangeGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<PurchaseTrackChanges>(ref body_) ;   
	}
}
public class MsgMiscSendCommodityInfoMsgGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 35 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public SecretCommodityInfo body_ = new SecretCommodityInfo();

	public MsgMiscSendCommodityInfoMsgGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<SecretCommodityInfo>(ref body_) ;   
	}
}
public class MsgMiscSendDoubleSplitInfoMsgGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 36 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public DoubleSplitInfo body_ = new DoubleSplitInfo();

	public MsgMiscSendDoubleSplitInfoMsgGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<DoubleSplitInfo>(ref body_) ;   
	}
}
public class MsgMiscRechargeDatatGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 37 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public RechargeDataUpdate body_ = new RechargeDataUpdate();

	public MsgMiscRechargeDatatGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<RechargeDataUpdate>(ref body_) ;   
	}
}
public class MsgMiscBroadCastChatMessageGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 41 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ChatMessageData body_ = new ChatMessageData();

	public MsgMiscBroadCastChatMessageGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ChatMessageData>(ref body_) ;   
	}
}
public class MsgMiscNoticeDataGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 43 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public NoticeDataList body_ = new NoticeDataList();

	public MsgMiscNoticeDataGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<NoticeDataList>(ref body_) ;   
	}
}
public class MsgMiscConstSystemMsgGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 8, 44 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public ConstSystemMsgData body_ = new ConstSystemMsgData();

	public MsgMiscConstSystemMsgGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<ConstSystemMsgData>(ref body_) ;   
	}
}
public class MsgMiscHegemonyConfirmMatchGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 9, 15 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public HegemonyConfirmMatchData body_ = new HegemonyConfirmMatchData();

	public MsgMiscHegemonyConfirmMatchGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<HegemonyConfirmMatchData>(ref body_) ;   
	}
}
public class MsgMiscHegeMonyChangeGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 9, 16 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public HegemonyDataChange body_ = new HegemonyDataChange();

	public MsgMiscHegeMonyChangeGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<HegemonyDataChange>(ref body_) ;   
	}
}
public class MsgMiscHegemonyEnterSceneGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 9, 17 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public HegemonyEnterSceneData body_ = new HegemonyEnterSceneData();

	public MsgMiscHegemonyEnterSceneGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<HegemonyEnterSceneData>(ref body_) ;   
	}
}
public class MsgMiscHegemonyDataSyncGC : MsgHeader
{
	public static int opCode = MakeOpCode ( 2, 9, 20 ); //消息ID 需要跟服务器中的MsgIDs.cs匹配
	public HegemonyDataSyncData body_ = new HegemonyDataSyncData();

	public MsgMiscHegemonyDataSyncGC():base( opCode )
	{
	}

	public override void Serialize( ISerializeArchiveBase ar )
	{
		base.Serialize( ar );
		ar.HandleThirft<HegemonyDataSyncData>(ref body_) ;   
	}
}

}
