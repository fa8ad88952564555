/*
 * Holds the state of an object placed in a scene. BaseObjectInfo carries only a 64-bit id, and
 * CreatureInfo adds name, level, camp, facing, scene, combat stats, flags and a 2D position,
 * making the whole set Thrift-serializable. Read and Write treat the inherited id_ as field 1
 * alongside CreatureInfo's own fields 2 to 16, since BaseObjectInfo has no serialization of its
 * own. Clone copies every field, including id_, and fills the existing pos_ rather than replacing
 * it.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Base of every object a scene holds, with its id; the creatures' info derives from it.
/// </summary>
public class BaseObjectInfo
{
    /// <summary>
    /// Serialized only through CreatureInfo, which encodes it as I64 field 1.
    /// </summary>
    public long id_ = 0L;
}

/// <summary>
/// Base of PlayerInfo: what every creature in a scene has. A derived struct writes this part as a
/// struct of its own before its own fields.
/// </summary>
public class CreatureInfo : BaseObjectInfo, TBase
{
    /// <summary>
    /// Field ID 2. It is left out of Write when null, and a reader then keeps its own value.
    /// </summary>
    public string name_ = "";
    /// <summary>
    /// Field ID 3, sent as I16.
    /// </summary>
    public short level_ = 0;
    /// <summary>
    /// Field ID 4, sent with Thrift's Byte type.
    /// </summary>
    public sbyte camp_ = 0;
    /// <summary>
    /// Field ID 5, sent as Double.
    /// </summary>
    public double direction_ = 0.0;
    public int scene_id_ = 0;
    /// <summary>
    /// This field and the four after it, through hit_, are I32 field IDs 7 to 11, in declaration
    /// order.
    /// </summary>
    public int hp_ = 0;
    public int max_hp_ = 0;
    public int atk_ = 0;
    public int def_ = 0;
    public int hit_ = 0;
    /// <summary>
    /// The remaining scalars are field 12 (I32), field 13 (I16) and field 14 (I32).
    /// </summary>
    public int ai_id_ = 0;
    public short type_flag_ = 0;
    public int res_id_ = 0;
    /// <summary>
    /// Starts at 1 rather than 0, unlike the other numeric fields. It is always written as Byte
    /// field 15, so a fresh instance sends 1, and a reader whose stream lacks field 15 also keeps
    /// 1.
    /// </summary>
    public sbyte can_be_attack_ = 1;
    /// <summary>
    /// Field ID 16, a nested struct. Clone and Read fill this instance in place, so it must stay
    /// non-null.
    /// </summary>
    public Coodinate2D pos_ = new Coodinate2D();

    public CreatureInfo()
    {
    }

    public CreatureInfo(CreatureInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// src must be non-null. Fields are copied one by one, including id_ from the base class, and
    /// pos_ is filled in place.
    /// </summary>
    public void Clone(CreatureInfo src)
    {
        id_ = src.id_;
        name_ = src.name_;
        level_ = src.level_;
        camp_ = src.camp_;
        direction_ = src.direction_;
        scene_id_ = src.scene_id_;
        hp_ = src.hp_;
        max_hp_ = src.max_hp_;
        atk_ = src.atk_;
        def_ = src.def_;
        hit_ = src.hit_;
        ai_id_ = src.ai_id_;
        type_flag_ = src.type_flag_;
        res_id_ = src.res_id_;
        can_be_attack_ = src.can_be_attack_;
        pos_.Clone(src.pos_);
    }

    /// <summary>
    /// Fields absent from the stream or sent with the wrong wire type keep their current values,
    /// and unknown IDs are skipped.
    /// </summary>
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
                // id_ is declared in BaseObjectInfo but is decoded here as field 1.
                case 1:
                    if (field.Type == TType.I64) {
                        id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I16) {
                        level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    // camp_ is an sbyte, so it is read from a Byte field.
                    if (field.Type == TType.Byte) {
                        camp_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Double) {
                        direction_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        scene_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32) {
                        hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I32) {
                        max_hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.I32) {
                        atk_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.I32) {
                        def_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.I32) {
                        hit_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.I32) {
                        ai_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 13:
                    if (field.Type == TType.I16) {
                        type_flag_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 14:
                    if (field.Type == TType.I32) {
                        res_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 15:
                    // If this arrives with a type other than Byte, it is skipped and keeps its
                    // current value, which is 1 on a fresh instance.
                    if (field.Type == TType.Byte) {
                        can_be_attack_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 16:
                    if (field.Type == TType.Struct) {
                        // Decodes into the existing pos_ object rather than a new one.
                        pos_.Read(iprot);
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
    /// Writes fields 1 to 16 in ID order. Only name_ and pos_ can be omitted, and only when they
    /// are null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("CreatureInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // id_ comes from the base class and is the first field in the encoding.
        field.Name = "id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(id_);
        oprot.WriteFieldEnd();
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "level_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        field.Name = "camp_";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(camp_);
        oprot.WriteFieldEnd();
        field.Name = "direction_";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(direction_);
        oprot.WriteFieldEnd();
        field.Name = "scene_id_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(scene_id_);
        oprot.WriteFieldEnd();
        field.Name = "hp_";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_);
        oprot.WriteFieldEnd();
        field.Name = "max_hp_";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(max_hp_);
        oprot.WriteFieldEnd();
        field.Name = "atk_";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(atk_);
        oprot.WriteFieldEnd();
        field.Name = "def_";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(def_);
        oprot.WriteFieldEnd();
        field.Name = "hit_";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hit_);
        oprot.WriteFieldEnd();
        field.Name = "ai_id_";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_id_);
        oprot.WriteFieldEnd();
        field.Name = "type_flag_";
        field.Type = TType.I16;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(type_flag_);
        oprot.WriteFieldEnd();
        field.Name = "res_id_";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(res_id_);
        oprot.WriteFieldEnd();
        // Always written, so the default of 1 reaches the reader unless it is changed.
        field.Name = "can_be_attack_";
        field.Type = TType.Byte;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(can_be_attack_);
        oprot.WriteFieldEnd();
        // pos_ is omitted when null, and the reader then keeps its own position object unchanged.
        if (pos_ != null) {
            field.Name = "pos_";
            field.Type = TType.Struct;
            field.ID = 16;
            oprot.WriteFieldBegin(field);
            pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        // Stop is what ends the reader's field loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
