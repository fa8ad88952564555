using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// The servants a player fights with.
/// </summary>
public class FightServant : TBase
{
    public FightServant()
    {
    }

    public FightServant(FightServant src)
    {
        Clone(src);
    }

    public void Clone(FightServant src)
    {
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("FightServant");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Reward pool of the offline PvP config.
/// </summary>
public class GeneralRewardPool : TBase
{
    public GeneralRewardPool()
    {
    }

    public GeneralRewardPool(GeneralRewardPool src)
    {
        Clone(src);
    }

    public void Clone(GeneralRewardPool src)
    {
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("GeneralRewardPool");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A time limit of the offline PvP config.
/// </summary>
public class TimeLimit : TBase
{
    public TimeLimit()
    {
    }

    public TimeLimit(TimeLimit src)
    {
        Clone(src);
    }

    public void Clone(TimeLimit src)
    {
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TimeLimit");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Config of one hegemony building; gain_cd_limit_ is in hours.
/// </summary>
public class HegemonyBuildCfgData : TBase
{
    public int ai_id_ = 0;
    public short build_class_id_ = 0;
    public int gain_cd_limit_ = 0;

    public HegemonyBuildCfgData()
    {
    }

    public HegemonyBuildCfgData(HegemonyBuildCfgData src)
    {
        Clone(src);
    }

    public void Clone(HegemonyBuildCfgData src)
    {
        ai_id_ = src.ai_id_;
        build_class_id_ = src.build_class_id_;
        gain_cd_limit_ = src.gain_cd_limit_;
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        ai_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        build_class_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        gain_cd_limit_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyBuildCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ai_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_id_);
        oprot.WriteFieldEnd();
        field.Name = "build_class_id_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(build_class_id_);
        oprot.WriteFieldEnd();
        field.Name = "gain_cd_limit_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(gain_cd_limit_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Request to delete a player; the server side links extend it.
/// </summary>
public class LoginDeletePlayerRequestCG : TBase
{
    public long account_id_ = 0L;
    public long player_id_ = 0L;

    public LoginDeletePlayerRequestCG()
    {
    }

    public LoginDeletePlayerRequestCG(LoginDeletePlayerRequestCG src)
    {
        Clone(src);
    }

    public void Clone(LoginDeletePlayerRequestCG src)
    {
        account_id_ = src.account_id_;
        player_id_ = src.player_id_;
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I64) {
                        account_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        player_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("LoginDeletePlayerRequestCG");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Player record as the database keeps it.
/// </summary>
public class PlayerStoreInfo : TBase
{
    public PlayerStoreInfo()
    {
    }

    public PlayerStoreInfo(PlayerStoreInfo src)
    {
        Clone(src);
    }

    public void Clone(PlayerStoreInfo src)
    {
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PlayerStoreInfo");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Relation list of a player as the database keeps it.
/// </summary>
public class RelationListInfo : TBase
{
    public RelationListInfo()
    {
    }

    public RelationListInfo(RelationListInfo src)
    {
        Clone(src);
    }

    public void Clone(RelationListInfo src)
    {
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RelationListInfo");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One entry of the level ranking as the database keeps it.
/// </summary>
public class PersonalLevelRankData : TBase
{
    public PersonalLevelRankData()
    {
    }

    public PersonalLevelRankData(PersonalLevelRankData src)
    {
        Clone(src);
    }

    public void Clone(PersonalLevelRankData src)
    {
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PersonalLevelRankData");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
