/*
 * Adds player-specific numbers on top of the fields handled by CreatureInfo and moves them through
 * a Thrift protocol. These include VIP level, str and endurance with their maxima, job, sex, fame,
 * owning account, game stage and fight points. Clone, Read, Write and ToString each run the
 * CreatureInfo version first, then deal with this class's fields. The encoded form is the base
 * part followed by a second struct using IDs 10–14 and 102–107.
 */
using System;
using System.Text;
using Thrift.Protocol;

public class PlayerInfo : CreatureInfo, TBase, TAbstractBase {
    /// <summary>
    /// Each trailing number is the Thrift field ID used in the matching Read case and Write call; a
    /// new field needs an unused ID in both places.
    /// </summary>
    public short vip_level_ = 0; // 10
    /// <summary>
    /// Nothing here keeps str_ at or below max_str_, or endu_ at or below max_endu_; every method
    /// copies each value on its own.
    /// </summary>
    public short str_ = 0; // 11
    public short max_str_ = 0; // 12
    public short endu_ = 0; // 13
    public short max_endu_ = 0; // 14
    /// <summary>
    /// job_ and sex_ are signed bytes, so only -128 to 127 fit, and they travel as Thrift Byte.
    /// </summary>
    public sbyte job_ = 0; // 102
    public sbyte sex_ = 0; // 103
    public short fame_ = 0; // 104
    /// <summary>
    /// Held as a 64-bit value, the same width as account_id_ in AccountInfoBase.
    /// </summary>
    public long account_id_ = 0; // 105
    public int game_stage_ = 0; // 106
    public int fight_point_ = 0; // 107

    public PlayerInfo() {
    }

    public PlayerInfo(PlayerInfo src) {
        Clone(src);
    }

    /// <summary>
    /// The base copy runs first, then each field below; all of them are value types, so assignment
    /// makes an independent copy.
    /// </summary>
    public void Clone(PlayerInfo src) {
        base.Clone(src);
        vip_level_ = src.vip_level_;
        str_ = src.str_;
        max_str_ = src.max_str_;
        endu_ = src.endu_;
        max_endu_ = src.max_endu_;
        job_ = src.job_;
        sex_ = src.sex_;
        fame_ = src.fame_;
        account_id_ = src.account_id_;
        game_stage_ = src.game_stage_;
        fight_point_ = src.fight_point_;
    }

    /// <summary>
    /// base.Read runs first and must consume exactly what base.Write produced, since Write also
    /// calls it first. This override then reads a second struct with the fields below.
    /// </summary>
    public override void Read(TProtocol iprot) {
        base.Read(iprot);
        TField field;
        iprot.ReadStructBegin();
        while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) {
                break;
            }
            // Every case checks the wire type. For example, field 104 sent as I32 instead of I16
            // is skipped and fame_ keeps its earlier value; unknown IDs are skipped as well.
            switch (field.ID) {
            case 10:
                if (field.Type == TType.I16) {
                    vip_level_ = iprot.ReadI16();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 11:
                if (field.Type == TType.I16) {
                    str_ = iprot.ReadI16();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 12:
                if (field.Type == TType.I16) {
                    max_str_ = iprot.ReadI16();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 13:
                if (field.Type == TType.I16) {
                    endu_ = iprot.ReadI16();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 14:
                if (field.Type == TType.I16) {
                    max_endu_ = iprot.ReadI16();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 102:
                if (field.Type == TType.Byte) {
                    job_ = iprot.ReadByte();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 103:
                if (field.Type == TType.Byte) {
                    sex_ = iprot.ReadByte();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 104:
                if (field.Type == TType.I16) {
                    fame_ = iprot.ReadI16();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 105:
                if (field.Type == TType.I64) {
                    account_id_ = iprot.ReadI64();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 106:
                if (field.Type == TType.I32) {
                    game_stage_ = iprot.ReadI32();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 107:
                if (field.Type == TType.I32) {
                    fight_point_ = iprot.ReadI32();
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
    /// Base output comes first, matching the order in Read.
    /// </summary>
    public override void Write(TProtocol oprot) {
        base.Write(oprot);
        TStruct struc = new TStruct("PlayerInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // All eleven fields are written unconditionally, zeros included.
        field.Name = "vip_level_";
        field.Type = TType.I16;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(vip_level_);
        oprot.WriteFieldEnd();
        field.Name = "str_";
        field.Type = TType.I16;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(str_);
        oprot.WriteFieldEnd();
        field.Name = "max_str_";
        field.Type = TType.I16;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(max_str_);
        oprot.WriteFieldEnd();
        field.Name = "endu_";
        field.Type = TType.I16;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(endu_);
        oprot.WriteFieldEnd();
        field.Name = "max_endu_";
        field.Type = TType.I16;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(max_endu_);
        oprot.WriteFieldEnd();
        field.Name = "job_";
        field.Type = TType.Byte;
        field.ID = 102;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(job_);
        oprot.WriteFieldEnd();
        field.Name = "sex_";
        field.Type = TType.Byte;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(sex_);
        oprot.WriteFieldEnd();
        field.Name = "fame_";
        field.Type = TType.I16;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(fame_);
        oprot.WriteFieldEnd();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        field.Name = "game_stage_";
        field.Type = TType.I32;
        field.ID = 106;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(game_stage_);
        oprot.WriteFieldEnd();
        field.Name = "fight_point_";
        field.Type = TType.I32;
        field.ID = 107;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(fight_point_);
        oprot.WriteFieldEnd();
        // This stop marker ends the second struct that Read's loop consumes.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// The base text is appended with no separator, e.g. "PlayerInfo(&lt;base text&gt;vip_level_:
    /// 3,str_: 10,...)".
    /// </summary>
    override public string ToString() {
        StringBuilder __sb = new StringBuilder("PlayerInfo(");
        __sb.Append(base.ToString());
        __sb.Append("vip_level_: ");
        __sb.Append(this.vip_level_);
        __sb.Append(",str_: ");
        __sb.Append(this.str_);
        __sb.Append(",max_str_: ");
        __sb.Append(this.max_str_);
        __sb.Append(",endu_: ");
        __sb.Append(this.endu_);
        __sb.Append(",max_endu_: ");
        __sb.Append(this.max_endu_);
        __sb.Append(",job_: ");
        __sb.Append(this.job_);
        __sb.Append(",sex_: ");
        __sb.Append(this.sex_);
        __sb.Append(",fame_: ");
        __sb.Append(this.fame_);
        __sb.Append(",account_id_: ");
        __sb.Append(this.account_id_);
        __sb.Append(",game_stage_: ");
        __sb.Append(this.game_stage_);
        __sb.Append(",fight_point_: ");
        __sb.Append(this.fight_point_);
        __sb.Append(")");
        return __sb.ToString();
    }

};
