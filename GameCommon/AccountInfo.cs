/*
 * Adds two numbers, active_scene_id_ and active_player_id_, to the account record and moves them
 * through a Thrift protocol. Clone, Read, Write and ToString each run the AccountInfoBase version
 * first and then handle these two fields. The encoded form is therefore the base struct with its
 * own stop marker, followed by a second struct holding fields 1 and 2. A peer must decode it with
 * this same Read, in the same order, to get both parts.
 */
using System;
using System.Text;
using Thrift.Protocol;

public class AccountInfo : AccountInfoBase, TBase, TAbstractBase {
    /// <summary>
    /// IDs 1 and 2 are also used by the base class; there is no clash only because each part is
    /// written as its own struct with its own stop marker.
    /// </summary>
    public int active_scene_id_ = 0; // 1
    public long active_player_id_ = 0; // 2

    public AccountInfo() {
    }

    public AccountInfo(AccountInfo src) {
        Clone(src);
    }

    public void Clone(AccountInfo src) {
        base.Clone(src);
        active_scene_id_ = src.active_scene_id_;
        active_player_id_ = src.active_player_id_;
    }

    public override void Read(TProtocol iprot) {
        // Consumes the whole base struct, through its stop marker, before the loop below reads
        // this class's fields; reversing the order would no longer match Write.
        base.Read(iprot);
        TField field;
        iprot.ReadStructBegin();
        while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == TType.I32) {
                    active_scene_id_ = iprot.ReadI32();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == TType.I64) {
                    active_player_id_ = iprot.ReadI64();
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

    public override void Write(TProtocol oprot) {
        // Emits the base struct first, matching the order Read expects.
        base.Write(oprot);
        TStruct struc = new TStruct("AccountInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "active_scene_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(active_scene_id_);
        oprot.WriteFieldEnd();
        field.Name = "active_player_id_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(active_player_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    override public string ToString() {
        // The base text is appended with no separator, e.g.
        // "AccountInfo(AccountInfoBase(...)active_scene_id_: 5,active_player_id_: 9)".
        StringBuilder __sb = new StringBuilder("AccountInfo(");
        __sb.Append(base.ToString());
        __sb.Append("active_scene_id_: ");
        __sb.Append(this.active_scene_id_);
        __sb.Append(",active_player_id_: ");
        __sb.Append(this.active_player_id_);
        __sb.Append(")");
        return __sb.ToString();
    }

};
