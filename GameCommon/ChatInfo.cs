/*
 * Holds one chat message and moves it through a Thrift protocol. Read fills the fields from a
 * struct of tagged fields, and Write emits them under the same field IDs (1, 3, 4, 5 and 6), so
 * both methods must match the peer's layout. Clone copies every field from another message, and
 * the copy constructor relies on it.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A chat message: its channel, sender (name and level), text and send time (seconds since the Unix epoch, UTC).
/// </summary>
public class ChatInfo : TBase
{
    public sbyte channel_type_ = 0;
    public string sender_name_ = "";
    public short sender_level_ = 0;
    public string msg_content_ = "";
    public long send_time_ = 0L;

    public ChatInfo()
    {
    }

    public ChatInfo(ChatInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all five fields. Strings are immutable, so sharing their references still leaves the
    /// two messages independent; a null src throws.
    /// </summary>
    public void Clone(ChatInfo src)
    {
        channel_type_ = src.channel_type_;
        sender_name_ = src.sender_name_;
        sender_level_ = src.sender_level_;
        msg_content_ = src.msg_content_;
        send_time_ = src.send_time_;
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        // Fields are matched by ID rather than by position, so the sender may write them in any
        // order; the loop runs until the protocol reports the Stop marker.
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
                    // A known ID that arrives with an unexpected wire type is skipped, and the
                    // field keeps whatever value it held before the read.
                    if (field.Type == TType.Byte) {
                        channel_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        sender_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I16) {
                        sender_level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.String) {
                        msg_content_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I64) {
                        send_time_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown IDs, including 2 (which this class never uses), are skipped whole, so
                // extra fields from the peer don't stop the read.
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
        TStruct struc = new TStruct("ChatInfo");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field; its name, type and ID are all reset before each
        // WriteFieldBegin.
        TField field = new TField();
        field.Name = "channel_type_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(channel_type_);
        oprot.WriteFieldEnd();
        // A null string is left out of the output entirely, and this class's Read then keeps its
        // "" default for that field.
        if (sender_name_ != null) {
            field.Name = "sender_name_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(sender_name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "sender_level_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(sender_level_);
        oprot.WriteFieldEnd();
        if (msg_content_ != null) {
            field.Name = "msg_content_";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(msg_content_);
            oprot.WriteFieldEnd();
        }
        field.Name = "send_time_";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(send_time_);
        oprot.WriteFieldEnd();
        // The stop marker ends the field list; Read's loop breaks on it.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
