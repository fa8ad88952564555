/*
 * Holds an account's core record and copies, encodes and decodes it with Thrift: platform, account
 * id, name, last used player, a rights byte and three timestamps. Read and Write are virtual so a
 * subclass such as AccountInfo can call them first and then add its own struct after. Clone
 * likewise copies these fields for the subclass. Field IDs are sparse (1–4, 10, 20–22), and each
 * must match across the field comments, the Read cases and the Write calls.
 */
using System;
using System.Text;
using Thrift.Protocol;

public class AccountInfoBase : TBase, TAbstractBase {
    public int platform_id_ = 0; // 1
    public long account_id_ = 0; // 2
    /// <summary>
    /// Starts empty rather than null, so Write emits field 3 by default; if it is set to null,
    /// Write leaves the field out.
    /// </summary>
    public string account_name_ = ""; // 3
    public long last_used_player_id_ = 0; // 4
    /// <summary>
    /// Signed byte, so only -128 to 127 fit; it travels as a Thrift Byte.
    /// </summary>
    public sbyte rights_ = 0; // 10
    public long create_time_ = 0; // 20
    public long active_time_ = 0; // 21
    public long active_success_time_ = 0; // 22

    public AccountInfoBase() {
    }

    public AccountInfoBase(AccountInfoBase src) {
        Clone(src);
    }

    /// <summary>
    /// Copies field by field. string.Copy needs a non-null src.account_name_ and gives this object
    /// its own string instance.
    /// </summary>
    public void Clone(AccountInfoBase src) {
        platform_id_ = src.platform_id_;
        account_id_ = src.account_id_;
        account_name_ = string.Copy(src.account_name_);
        last_used_player_id_ = src.last_used_player_id_;
        rights_ = src.rights_;
        create_time_ = src.create_time_;
        active_time_ = src.active_time_;
        active_success_time_ = src.active_success_time_;
    }

    /// <summary>
    /// Decodes one struct up to its stop marker and fills only the fields that arrive. Fields
    /// absent from the input keep whatever value this object already had, so decoding into a reused
    /// instance can mix old and new data.
    /// </summary>
    public virtual void Read(TProtocol iprot) {
        TField field;
        iprot.ReadStructBegin();
        while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) {
                break;
            }
            // Each case checks the wire type before reading. A known ID with an unexpected type is
            // skipped whole, and so is an unknown ID, so the stream stays aligned. For example,
            // field 2 sent as I32 is skipped and account_id_ is left unchanged.
            switch (field.ID) {
            case 1:
                if (field.Type == TType.I32) {
                    platform_id_ = iprot.ReadI32();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == TType.I64) {
                    account_id_ = iprot.ReadI64();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == TType.String) {
                    account_name_ = iprot.ReadString();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == TType.I64) {
                    last_used_player_id_ = iprot.ReadI64();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 10:
                if (field.Type == TType.Byte) {
                    rights_ = iprot.ReadByte();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 20:
                if (field.Type == TType.I64) {
                    create_time_ = iprot.ReadI64();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 21:
                if (field.Type == TType.I64) {
                    active_time_ = iprot.ReadI64();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 22:
                if (field.Type == TType.I64) {
                    active_success_time_ = iprot.ReadI64();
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

    /// <summary>
    /// Every numeric field is written even when it is zero, so a receiver always overwrites it. The
    /// write order need not follow Read, because Read dispatches on ID.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("AccountInfoBase");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "platform_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(platform_id_);
        oprot.WriteFieldEnd();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        // A null name omits field 3 entirely, so a receiver keeps its own earlier value for it.
        if (account_name_ != null) {
            field.Name = "account_name_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(account_name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "last_used_player_id_";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(last_used_player_id_);
        oprot.WriteFieldEnd();
        field.Name = "rights_";
        field.Type = TType.Byte;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(rights_);
        oprot.WriteFieldEnd();
        field.Name = "create_time_";
        field.Type = TType.I64;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(create_time_);
        oprot.WriteFieldEnd();
        field.Name = "active_time_";
        field.Type = TType.I64;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(active_time_);
        oprot.WriteFieldEnd();
        field.Name = "active_success_time_";
        field.Type = TType.I64;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(active_success_time_);
        oprot.WriteFieldEnd();
        // The stop marker closes this struct; a subclass's Write adds its own struct after this.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Built as "AccountInfoBase(platform_id_: 1,account_id_: 2,...)"; AccountInfo.ToString embeds
    /// this whole text.
    /// </summary>
    override public string ToString() {
        StringBuilder __sb = new StringBuilder("AccountInfoBase(");
        __sb.Append("platform_id_: ");
        __sb.Append(this.platform_id_);
        __sb.Append(",account_id_: ");
        __sb.Append(this.account_id_);
        __sb.Append(",account_name_: ");
        __sb.Append(this.account_name_);
        __sb.Append(",last_used_player_id_: ");
        __sb.Append(this.last_used_player_id_);
        __sb.Append(",rights_: ");
        __sb.Append(this.rights_);
        __sb.Append(",create_time_: ");
        __sb.Append(this.create_time_);
        __sb.Append(",active_time_: ");
        __sb.Append(this.active_time_);
        __sb.Append(",active_success_time_: ");
        __sb.Append(this.active_success_time_);
        __sb.Append(")");
        return __sb.ToString();
    }

};
