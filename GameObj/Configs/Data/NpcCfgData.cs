/*
 * Defines NPC configuration records as Thrift structs, together with the tables that nest them.
 * NpcCfg holds class records and per-key values, and NpcGeneratorTacticsCfg holds pools of tactics
 * that each list NPCs and a spawn point. NpcLib holds pools of NpcItem, LevelAttrCfg holds base
 * stats by key, and every position is a Coodinate2D. Each type's Read walks field headers to the
 * stop marker and recurses into nested structs, Write emits fields in id order and ends with that
 * marker, and Clone deep-copies. Read fills the existing instance, so a field the stream omits
 * keeps its prior value.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A point on a scene's ground plane in hundredths of a unit, as the config tables and messages give it.
/// </summary>
public class Coodinate2D : TBase
{
    /// <summary>
    /// Wire field 1, an i32. Read keeps the current value when the field is absent or arrives with
    /// a different type.
    /// </summary>
    public int x_ = 0;
    public int y_ = 0;

    public Coodinate2D()
    {
    }

    public Coodinate2D(Coodinate2D src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into this instance instead of returning a new one. NpcSpawnCfg, NpcGenSpawnPoint and
    /// NpcPoolSpawnCfg clone their own pos_ this way, in place.
    /// </summary>
    public void Clone(Coodinate2D src)
    {
        x_ = src.x_;
        y_ = src.y_;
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
            // Unknown ids, and known ids with a mismatched type, go through TProtocolUtil.Skip.
            // Skip consumes the whole value, so the loop stays aligned on the next field header.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        x_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        y_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("Coodinate2D");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every header, with Name, Type and ID overwritten before each
        // WriteFieldBegin. A field added here must set all three, or it goes out with the previous
        // field's values. Both coordinates are value types and are always written.
        TField field = new TField();
        field.Name = "x_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(x_);
        oprot.WriteFieldEnd();
        field.Name = "y_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(y_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Where and how one NPC is spawned: its class and AI, its batch, camp and org id, and its place.
/// </summary>
public class NpcSpawnCfg : TBase
{
    /// <summary>
    /// Ids 1 to 9 follow the declaration order, and Write emits them in that order. Read matches on
    /// id, not position, so the order of fields in a stream does not matter to it.
    /// </summary>
    public int ai_id_ = 0;
    public short class_id_ = 0;
    public int batch_id_ = 0;
    public sbyte camp_ = 0;
    public short org_id_ = 0;
    public short direction_ = 0;
    /// <summary>
    /// Created with the record and never replaced by Read or Clone, which both fill it in place. If
    /// it were set to null, Read and Clone would throw on it, while Write would just leave field 7
    /// out.
    /// </summary>
    public Coodinate2D pos_ = new Coodinate2D();
    public short level_ = 0;
    public int talk_id_ = 0;

    public NpcSpawnCfg()
    {
    }

    public NpcSpawnCfg(NpcSpawnCfg src)
    {
        // Field initializers run before this body, so pos_ already exists when Clone copies into
        // it.
        Clone(src);
    }

    /// <summary>
    /// Value fields are copied directly and pos_ goes through Coodinate2D.Clone, so the result
    /// shares no mutable object with src.
    /// </summary>
    public void Clone(NpcSpawnCfg src)
    {
        ai_id_ = src.ai_id_;
        class_id_ = src.class_id_;
        batch_id_ = src.batch_id_;
        camp_ = src.camp_;
        org_id_ = src.org_id_;
        direction_ = src.direction_;
        pos_.Clone(src.pos_);
        level_ = src.level_;
        talk_id_ = src.talk_id_;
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
            // Each of ids 1 to 9 accepts exactly the wire type Write uses for it. An id Write
            // never produces, such as 10, falls to the default case and is skipped.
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
                        class_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        batch_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Byte) {
                        camp_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I16) {
                        org_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I16) {
                        direction_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    // A nested struct: Coodinate2D.Read consumes its fields and its stop marker,
                    // and then this loop continues with NpcSpawnCfg's next header. A field 7 of
                    // any other type is skipped, so pos_ stays as it was, which is (0, 0) on a new
                    // instance.
                    if (field.Type == TType.Struct) {
                        pos_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I16) {
                        level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.I32) {
                        talk_id_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("NpcSpawnCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ai_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_id_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "batch_id_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(batch_id_);
        oprot.WriteFieldEnd();
        field.Name = "camp_";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(camp_);
        oprot.WriteFieldEnd();
        field.Name = "org_id_";
        field.Type = TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(org_id_);
        oprot.WriteFieldEnd();
        field.Name = "direction_";
        field.Type = TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(direction_);
        oprot.WriteFieldEnd();
        // pos_ is the only reference field of this record and so the only one guarded. When it is
        // left out, a reader keeps its own pos_.
        if (pos_ != null) {
            field.Name = "pos_";
            field.Type = TType.Struct;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "level_";
        field.Type = TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        field.Name = "talk_id_";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(talk_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One NPC class of the NPC table: its stats, speeds, looks and skill pool.
/// </summary>
public class NpcClassData : TBase
{
    /// <summary>
    /// Field 1, an i16. NpcCfg.Read stores this record under the key read just before it, not under
    /// this field, so the two values come from separate places in the stream.
    /// </summary>
    public short class_id_ = 0;
    /// <summary>
    /// Starts as an empty string. Write leaves it out only when it is null, so an empty name is
    /// still sent as a zero-length string.
    /// </summary>
    public string name_ = "";
    public sbyte type_ = 0;
    public sbyte elite_type_ = 0;
    public sbyte job_type_ = 0;
    /// <summary>
    /// Field 6, a bool, false unless the stream sets it.
    /// </summary>
    public bool attackable_ = false;
    public short level_ = 0;
    /// <summary>
    /// hp_ and max_hp_ are read, written and copied independently, and nothing here keeps hp_ at or
    /// below max_hp_.
    /// </summary>
    public int hp_ = 0;
    public int max_hp_ = 0;
    public int atk_ = 0;
    public int def_ = 0;
    public int hit_ = 0;
    /// <summary>
    /// Fields 13 to 16 and field 20 travel as TType.Double. A value sent under one of these ids
    /// with any other type is skipped, and the field keeps its prior value.
    /// </summary>
    public double atk_float_ = 0.0;
    public double idle_speed_ = 0.0;
    public double fight_speed_ = 0.0;
    public double scale_ = 0.0;
    public int res_id_ = 0;
    public int weapon_res_id_left_ = 0;
    public int weapon_res_id_right_ = 0;
    public double recycle_delay_ = 0.0;
    public sbyte allow_dead_type_ = 0;
    public short attr_fix_id_ = 0;
    /// <summary>
    /// Field 23, a list of i16 values in stream order. It starts empty and is replaced whole
    /// whenever Read meets the field.
    /// </summary>
    public List<short> skill_pool_ = new List<short>();

    public NpcClassData()
    {
    }

    public NpcClassData(NpcClassData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Scalars and name_ are copied directly, and strings are immutable, so sharing name_ is
    /// harmless.
    /// </summary>
    public void Clone(NpcClassData src)
    {
        class_id_ = src.class_id_;
        name_ = src.name_;
        type_ = src.type_;
        elite_type_ = src.elite_type_;
        job_type_ = src.job_type_;
        attackable_ = src.attackable_;
        level_ = src.level_;
        hp_ = src.hp_;
        max_hp_ = src.max_hp_;
        atk_ = src.atk_;
        def_ = src.def_;
        hit_ = src.hit_;
        atk_float_ = src.atk_float_;
        idle_speed_ = src.idle_speed_;
        fight_speed_ = src.fight_speed_;
        scale_ = src.scale_;
        res_id_ = src.res_id_;
        weapon_res_id_left_ = src.weapon_res_id_left_;
        weapon_res_id_right_ = src.weapon_res_id_right_;
        recycle_delay_ = src.recycle_delay_;
        allow_dead_type_ = src.allow_dead_type_;
        attr_fix_id_ = src.attr_fix_id_;
        // A new list is filled element by element, so adding to or removing from the copy leaves
        // src's list untouched. src.skill_pool_ must be non-null.
        skill_pool_ = new List<short>();
        for(int __idx_1 = 0; __idx_1 < src.skill_pool_.Count; __idx_1++)
        {
            short __elem_1;
            __elem_1 = src.skill_pool_[__idx_1];
            skill_pool_.Add(__elem_1);
        }
    }

    /// <summary>
    /// Builds the record as headers arrive, in any id order. If an id appears twice in one stream,
    /// the later value wins, because each case simply assigns.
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
            // Each of the 23 ids accepts only the wire type Write uses for that id. A record
            // written by Write therefore reads back field for field, apart from name_ and
            // skill_pool_ when they are null and left out.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I16) {
                        class_id_ = iprot.ReadI16();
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
                    if (field.Type == TType.Byte) {
                        type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Byte) {
                        elite_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Byte) {
                        job_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Bool) {
                        attackable_ = iprot.ReadBool();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I16) {
                        level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I32) {
                        hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.I32) {
                        max_hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.I32) {
                        atk_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.I32) {
                        def_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.I32) {
                        hit_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 13:
                    if (field.Type == TType.Double) {
                        atk_float_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 14:
                    if (field.Type == TType.Double) {
                        idle_speed_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 15:
                    if (field.Type == TType.Double) {
                        fight_speed_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 16:
                    if (field.Type == TType.Double) {
                        scale_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 17:
                    if (field.Type == TType.I32) {
                        res_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 18:
                    if (field.Type == TType.I32) {
                        weapon_res_id_left_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 19:
                    if (field.Type == TType.I32) {
                        weapon_res_id_right_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 20:
                    if (field.Type == TType.Double) {
                        recycle_delay_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 21:
                    if (field.Type == TType.Byte) {
                        allow_dead_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 22:
                    if (field.Type == TType.I16) {
                        attr_fix_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 23:
                    // A new list replaces the old one before any element is read. A header with
                    // count 4 leads to four ReadI16 calls and a four-element skill_pool_, and
                    // count 0 gives an empty list, not null.
                    if (field.Type == TType.List) {
                        skill_pool_ = new List<short>();
                        TList _list_2 = iprot.ReadListBegin();
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            short _elem_2;
                            _elem_2 = iprot.ReadI16();
                            skill_pool_.Add(_elem_2);
                        }
                        iprot.ReadListEnd();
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
    /// All 23 fields are written in id order. Only name_ and skill_pool_ are guarded against null,
    /// and the rest are value types that are always present.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("NpcClassData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "type_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(type_);
        oprot.WriteFieldEnd();
        field.Name = "elite_type_";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(elite_type_);
        oprot.WriteFieldEnd();
        field.Name = "job_type_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(job_type_);
        oprot.WriteFieldEnd();
        field.Name = "attackable_";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(attackable_);
        oprot.WriteFieldEnd();
        field.Name = "level_";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        field.Name = "hp_";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_);
        oprot.WriteFieldEnd();
        field.Name = "max_hp_";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(max_hp_);
        oprot.WriteFieldEnd();
        field.Name = "atk_";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(atk_);
        oprot.WriteFieldEnd();
        field.Name = "def_";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(def_);
        oprot.WriteFieldEnd();
        field.Name = "hit_";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hit_);
        oprot.WriteFieldEnd();
        field.Name = "atk_float_";
        field.Type = TType.Double;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(atk_float_);
        oprot.WriteFieldEnd();
        field.Name = "idle_speed_";
        field.Type = TType.Double;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(idle_speed_);
        oprot.WriteFieldEnd();
        field.Name = "fight_speed_";
        field.Type = TType.Double;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(fight_speed_);
        oprot.WriteFieldEnd();
        field.Name = "scale_";
        field.Type = TType.Double;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(scale_);
        oprot.WriteFieldEnd();
        field.Name = "res_id_";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(res_id_);
        oprot.WriteFieldEnd();
        field.Name = "weapon_res_id_left_";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(weapon_res_id_left_);
        oprot.WriteFieldEnd();
        field.Name = "weapon_res_id_right_";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(weapon_res_id_right_);
        oprot.WriteFieldEnd();
        field.Name = "recycle_delay_";
        field.Type = TType.Double;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(recycle_delay_);
        oprot.WriteFieldEnd();
        field.Name = "allow_dead_type_";
        field.Type = TType.Byte;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(allow_dead_type_);
        oprot.WriteFieldEnd();
        field.Name = "attr_fix_id_";
        field.Type = TType.I16;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(attr_fix_id_);
        oprot.WriteFieldEnd();
        // A null skill_pool_ is left out. An empty one is written as a list header with count 0,
        // and a reader then replaces its own list with an empty one.
        if (skill_pool_ != null) {
            field.Name = "skill_pool_";
            field.Type = TType.List;
            field.ID = 23;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.I16, skill_pool_.Count));
            for(int __idx_3 = 0; __idx_3 < skill_pool_.Count; __idx_3++)
            {
                oprot.WriteI16(skill_pool_[__idx_3]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The NPC table: the classes by class id and the skill hurt rate of NPCs by level.
/// </summary>
public class NpcCfg : TBase
{
    /// <summary>
    /// Field 1: i16 keys to NpcClassData records.
    /// </summary>
    public Map<short, NpcClassData> npc_class_data_ = new Map<short, NpcClassData>(0);
    /// <summary>
    /// Field 2: i16 keys to plain doubles, copied and serialized by value.
    /// </summary>
    public Map<short, double> npc_skill_hurt_rate_ = new Map<short, double>(0);
    /// <summary>
    /// Field 3: unlike the other two maps, keyed by i32, with NpcAttrFixCfg records as values.
    /// </summary>
    public Map<int, NpcAttrFixCfg> npc_attr_fix_ = new Map<int, NpcAttrFixCfg>(0);

    public NpcCfg()
    {
    }

    public NpcCfg(NpcCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Each of the three maps is rebuilt from scratch. Struct values are cloned into new objects
    /// and doubles are copied, so the copy shares no record with src. All three of src's maps must
    /// be non-null.
    /// </summary>
    public void Clone(NpcCfg src)
    {
        npc_class_data_ = new Map<short, NpcClassData>(0);
        Map<short, NpcClassData>.Enumerator __pos_4 = src.npc_class_data_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            NpcClassData __value_4;
            __value_4 = new NpcClassData();
            __value_4.Clone(__pos_4.Current.Value);
            npc_class_data_[__pos_4.Current.Key] = __value_4;
        }
        npc_skill_hurt_rate_ = new Map<short, double>(0);
        Map<short, double>.Enumerator __pos_5 = src.npc_skill_hurt_rate_.GetEnumerator();
        while(__pos_5.MoveNext())
        {
            double __value_5;
            __value_5 = __pos_5.Current.Value;
            npc_skill_hurt_rate_[__pos_5.Current.Key] = __value_5;
        }
        npc_attr_fix_ = new Map<int, NpcAttrFixCfg>(0);
        Map<int, NpcAttrFixCfg>.Enumerator __pos_6 = src.npc_attr_fix_.GetEnumerator();
        while(__pos_6.MoveNext())
        {
            NpcAttrFixCfg __value_6;
            __value_6 = new NpcAttrFixCfg();
            __value_6.Clone(__pos_6.Current.Value);
            npc_attr_fix_[__pos_6.Current.Key] = __value_6;
        }
    }

    /// <summary>
    /// Reads the three maps in whatever order their ids arrive.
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
            // Each case replaces only its own map. A stream that carries field 1 alone leaves this
            // instance's other two maps as they were; it does not clear them.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.Map) {
                        npc_class_data_ = new Map<short, NpcClassData>(0);
                        // The count in the map header drives the loop. Each value is a full
                        // NpcClassData, whose Read consumes it through its stop marker before the
                        // next i16 key is read.
                        TMap _map_7 = iprot.ReadMapBegin();
                        npc_class_data_.Reset(_map_7.Count);
                        for(int _i_7 = 0; _i_7 < _map_7.Count; _i_7++)
                        {
                            short _key_7;
                            NpcClassData _val_7;
                            _key_7 = iprot.ReadI16();
                            _val_7 = new NpcClassData();
                            _val_7.Read(iprot);
                            npc_class_data_[_key_7] = _val_7;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        npc_skill_hurt_rate_ = new Map<short, double>(0);
                        // Values are raw doubles, so each entry is an i16 followed by a double,
                        // with no nested struct.
                        TMap _map_8 = iprot.ReadMapBegin();
                        npc_skill_hurt_rate_.Reset(_map_8.Count);
                        for(int _i_8 = 0; _i_8 < _map_8.Count; _i_8++)
                        {
                            short _key_8;
                            double _val_8;
                            _key_8 = iprot.ReadI16();
                            _val_8 = iprot.ReadDouble();
                            npc_skill_hurt_rate_[_key_8] = _val_8;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Map) {
                        // Keys here are read as i32, matching the I32 key type that Write
                        // announces for field 3.
                        npc_attr_fix_ = new Map<int, NpcAttrFixCfg>(0);
                        TMap _map_9 = iprot.ReadMapBegin();
                        npc_attr_fix_.Reset(_map_9.Count);
                        for(int _i_9 = 0; _i_9 < _map_9.Count; _i_9++)
                        {
                            int _key_9;
                            NpcAttrFixCfg _val_9;
                            _key_9 = iprot.ReadI32();
                            _val_9 = new NpcAttrFixCfg();
                            _val_9.Read(iprot);
                            npc_attr_fix_[_key_9] = _val_9;
                        }
                        iprot.ReadMapEnd();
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
        TStruct struc = new TStruct("NpcCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The three maps are written in id order, each under its own null guard, so any subset of
        // them can be present on the wire.
        if (npc_class_data_ != null) {
            field.Name = "npc_class_data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_class_data_.Count));
            Map<short, NpcClassData>.Enumerator __pos_10 = npc_class_data_.GetEnumerator();
            while(__pos_10.MoveNext())
            {
                oprot.WriteI16(__pos_10.Current.Key);
                __pos_10.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (npc_skill_hurt_rate_ != null) {
            field.Name = "npc_skill_hurt_rate_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Double, npc_skill_hurt_rate_.Count));
            Map<short, double>.Enumerator __pos_11 = npc_skill_hurt_rate_.GetEnumerator();
            while(__pos_11.MoveNext())
            {
                oprot.WriteI16(__pos_11.Current.Key);
                oprot.WriteDouble(__pos_11.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (npc_attr_fix_ != null) {
            field.Name = "npc_attr_fix_";
            field.Type = TType.Map;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, npc_attr_fix_.Count));
            Map<int, NpcAttrFixCfg>.Enumerator __pos_12 = npc_attr_fix_.GetEnumerator();
            while(__pos_12.MoveNext())
            {
                oprot.WriteI32(__pos_12.Current.Key);
                __pos_12.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// How an NPC's stats follow its level: defence rate, hurt rate and the time (s) it should live.
/// </summary>
public class NpcAttrFixCfg : TBase
{
    /// <summary>
    /// Three doubles, fields 1 to 3, with no range checks on read or write. On a new instance a
    /// missing field stays 0.0.
    /// </summary>
    public double def_rate_ = 0.0;
    public double hurt_rate_ = 0.0;
    public double alive_time_ = 0.0;

    public NpcAttrFixCfg()
    {
    }

    public NpcAttrFixCfg(NpcAttrFixCfg src)
    {
        Clone(src);
    }

    public void Clone(NpcAttrFixCfg src)
    {
        def_rate_ = src.def_rate_;
        hurt_rate_ = src.hurt_rate_;
        alive_time_ = src.alive_time_;
    }

    /// <summary>
    /// Each id accepts only a double. An alive_time_ sent as I32, for example, is skipped and keeps
    /// its prior value.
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
                case 1:
                    if (field.Type == TType.Double) {
                        def_rate_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Double) {
                        hurt_rate_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Double) {
                        alive_time_ = iprot.ReadDouble();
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
    /// All three values are value types and always written, so an instance goes through Write and
    /// Read unchanged.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("NpcAttrFixCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "def_rate_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(def_rate_);
        oprot.WriteFieldEnd();
        field.Name = "hurt_rate_";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(hurt_rate_);
        oprot.WriteFieldEnd();
        field.Name = "alive_time_";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(alive_time_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Attack, defence and health of one NPC class.
/// </summary>
public class AttDefHp : TBase
{

    public AttDefHp()
    {
    }

    public AttDefHp(AttDefHp src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies nothing, since the type declares no fields. NpcAttDefHp.Clone still calls it for each
    /// entry.
    /// </summary>
    public void Clone(AttDefHp src)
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
            // With no known ids, every field in the stream goes to the default case and is
            // skipped. Reading consumes the struct and keeps nothing from it.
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
        TStruct struc = new TStruct("AttDefHp");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Writes an empty struct: the begin, the stop marker and the end, with no fields between
        // them.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The NPC attack, defence and health table by class id.
/// </summary>
public class NpcAttDefHp : TBase
{
    /// <summary>
    /// Field 1: i16 keys to AttDefHp records.
    /// </summary>
    public Map<short, AttDefHp> npc_attdefhp = new Map<short, AttDefHp>(0);

    public NpcAttDefHp()
    {
    }

    public NpcAttDefHp(NpcAttDefHp src)
    {
        Clone(src);
    }

    public void Clone(NpcAttDefHp src)
    {
        npc_attdefhp = new Map<short, AttDefHp>(0);
        Map<short, AttDefHp>.Enumerator __pos_13 = src.npc_attdefhp.GetEnumerator();
        while(__pos_13.MoveNext())
        {
            AttDefHp __value_13;
            __value_13 = new AttDefHp();
            __value_13.Clone(__pos_13.Current.Value);
            npc_attdefhp[__pos_13.Current.Key] = __value_13;
        }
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
                    if (field.Type == TType.Map) {
                        // Each value read here is an AttDefHp, whose Read discards its nested
                        // fields. After reading, the map holds the keys from the stream and an
                        // empty record for each.
                        npc_attdefhp = new Map<short, AttDefHp>(0);
                        TMap _map_14 = iprot.ReadMapBegin();
                        npc_attdefhp.Reset(_map_14.Count);
                        for(int _i_14 = 0; _i_14 < _map_14.Count; _i_14++)
                        {
                            short _key_14;
                            AttDefHp _val_14;
                            _key_14 = iprot.ReadI16();
                            _val_14 = new AttDefHp();
                            _val_14.Read(iprot);
                            npc_attdefhp[_key_14] = _val_14;
                        }
                        iprot.ReadMapEnd();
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
        TStruct struc = new TStruct("NpcAttDefHp");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (npc_attdefhp != null) {
            field.Name = "npc_attdefhp";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // Writes each key followed by an empty AttDefHp struct. The announced count equals the
            // number of pairs the loop writes.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_attdefhp.Count));
            Map<short, AttDefHp>.Enumerator __pos_15 = npc_attdefhp.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteI16(__pos_15.Current.Key);
                __pos_15.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One tactic of an NPC spawn pool: the NPCs it brings, their batch and camp, where they come.
/// </summary>
public class NpcGenTactic : TBase
{
    /// <summary>
    /// Field 1, a list of TacticsNpcSpawnNpc in stream order. It starts empty.
    /// </summary>
    public List<TacticsNpcSpawnNpc> npcs_ = new List<TacticsNpcSpawnNpc>();
    public int batch_id_ = 0;
    public sbyte camp_ = 0;
    /// <summary>
    /// Filled in place by Read and Clone, like pos_ in the spawn records.
    /// </summary>
    public NpcGenSpawnPoint spawn_point_ = new NpcGenSpawnPoint();

    public NpcGenTactic()
    {
    }

    public NpcGenTactic(NpcGenTactic src)
    {
        Clone(src);
    }

    /// <summary>
    /// npcs_ is rebuilt with cloned elements, and spawn_point_ (with its own pos_) is cloned in
    /// place, so the copy shares nothing mutable with src. src.npcs_ must be non-null.
    /// </summary>
    public void Clone(NpcGenTactic src)
    {
        npcs_ = new List<TacticsNpcSpawnNpc>();
        for(int __idx_16 = 0; __idx_16 < src.npcs_.Count; __idx_16++)
        {
            TacticsNpcSpawnNpc __elem_16;
            __elem_16 = new TacticsNpcSpawnNpc();
            __elem_16.Clone(src.npcs_[__idx_16]);
            npcs_.Add(__elem_16);
        }
        batch_id_ = src.batch_id_;
        camp_ = src.camp_;
        spawn_point_.Clone(src.spawn_point_);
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
                    // Each element is a nested struct that TacticsNpcSpawnNpc.Read consumes
                    // through its stop marker, so elements follow each other directly. A header
                    // with count 2 yields two new objects, appended in order.
                    if (field.Type == TType.List) {
                        npcs_ = new List<TacticsNpcSpawnNpc>();
                        TList _list_17 = iprot.ReadListBegin();
                        for(int _i_17 = 0; _i_17 < _list_17.Count; _i_17++)
                        {
                            TacticsNpcSpawnNpc _elem_17;
                            _elem_17 = new TacticsNpcSpawnNpc();
                            _elem_17.Read(iprot);
                            npcs_.Add(_elem_17);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        batch_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Byte) {
                        camp_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    // spawn_point_ is read into the existing object. A stream whose spawn point
                    // omits its direction keeps the direction this instance already had.
                    if (field.Type == TType.Struct) {
                        spawn_point_.Read(iprot);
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
        TStruct struc = new TStruct("NpcGenTactic");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // npcs_ and spawn_point_ are the two reference fields, and each is written only when
        // non-null. batch_id_ and camp_ are always written.
        if (npcs_ != null) {
            field.Name = "npcs_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, npcs_.Count));
            for(int __idx_18 = 0; __idx_18 < npcs_.Count; __idx_18++)
            {
                npcs_[__idx_18].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "batch_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(batch_id_);
        oprot.WriteFieldEnd();
        field.Name = "camp_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(camp_);
        oprot.WriteFieldEnd();
        if (spawn_point_ != null) {
            field.Name = "spawn_point_";
            field.Type = TType.Struct;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            spawn_point_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// An NPC class a tactic brings and its AI.
/// </summary>
public class TacticsNpcSpawnNpc : TBase
{
    /// <summary>
    /// Field 1 is an i16 and field 2 an i32. A reader that sees either id with another type skips
    /// it.
    /// </summary>
    public short class_id_ = 0;
    public int ai_id_ = 0;

    public TacticsNpcSpawnNpc()
    {
    }

    public TacticsNpcSpawnNpc(TacticsNpcSpawnNpc src)
    {
        Clone(src);
    }

    public void Clone(TacticsNpcSpawnNpc src)
    {
        class_id_ = src.class_id_;
        ai_id_ = src.ai_id_;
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
            // Only ids 1 and 2 are known. Anything else, including a nested struct, is skipped
            // whole.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I16) {
                        class_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        ai_id_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("TacticsNpcSpawnNpc");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "ai_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Where a tactic's NPCs come (hundredths of a unit) and their facing (degrees).
/// </summary>
public class NpcGenSpawnPoint : TBase
{
    public Coodinate2D pos_ = new Coodinate2D();
    /// <summary>
    /// Field 2, a double. The spawn records in NpcSpawnCfg and NpcPoolSpawnCfg carry direction_ as
    /// an i16 instead.
    /// </summary>
    public double direction_ = 0.0;

    public NpcGenSpawnPoint()
    {
    }

    public NpcGenSpawnPoint(NpcGenSpawnPoint src)
    {
        Clone(src);
    }

    /// <summary>
    /// pos_ is copied through Coodinate2D.Clone into this instance's own pos_, so src's position
    /// can change later without affecting this copy.
    /// </summary>
    public void Clone(NpcGenSpawnPoint src)
    {
        pos_.Clone(src.pos_);
        direction_ = src.direction_;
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
                    if (field.Type == TType.Struct) {
                        // The position is read into the existing pos_, whose Read consumes the
                        // nested struct through its stop marker before the direction header is
                        // seen.
                        pos_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Double) {
                        direction_ = iprot.ReadDouble();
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
        TStruct struc = new TStruct("NpcGenSpawnPoint");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // pos_ is the only guarded field; direction_ is always written.
        if (pos_ != null) {
            field.Name = "pos_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "direction_";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(direction_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The tactics of one spawn pool by tactic id.
/// </summary>
public class TacticsNpcSpawnPool : TBase
{
    /// <summary>
    /// Field 1: i16 tactic keys to NpcGenTactic records.
    /// </summary>
    public Map<short, NpcGenTactic> npcspawns_ = new Map<short, NpcGenTactic>(0);

    public TacticsNpcSpawnPool()
    {
    }

    public TacticsNpcSpawnPool(TacticsNpcSpawnPool src)
    {
        Clone(src);
    }

    public void Clone(TacticsNpcSpawnPool src)
    {
        // Each tactic is cloned into a new NpcGenTactic, which in turn copies its npc list and
        // spawn point.
        npcspawns_ = new Map<short, NpcGenTactic>(0);
        Map<short, NpcGenTactic>.Enumerator __pos_19 = src.npcspawns_.GetEnumerator();
        while(__pos_19.MoveNext())
        {
            NpcGenTactic __value_19;
            __value_19 = new NpcGenTactic();
            __value_19.Clone(__pos_19.Current.Value);
            npcspawns_[__pos_19.Current.Key] = __value_19;
        }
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
                    if (field.Type == TType.Map) {
                        // Replaces the map. Each value is a full NpcGenTactic, whose Read also
                        // reads its npc list and spawn point, so a single entry here spans several
                        // nested structs.
                        npcspawns_ = new Map<short, NpcGenTactic>(0);
                        TMap _map_20 = iprot.ReadMapBegin();
                        npcspawns_.Reset(_map_20.Count);
                        for(int _i_20 = 0; _i_20 < _map_20.Count; _i_20++)
                        {
                            short _key_20;
                            NpcGenTactic _val_20;
                            _key_20 = iprot.ReadI16();
                            _val_20 = new NpcGenTactic();
                            _val_20.Read(iprot);
                            npcspawns_[_key_20] = _val_20;
                        }
                        iprot.ReadMapEnd();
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
        TStruct struc = new TStruct("TacticsNpcSpawnPool");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null map is left out. An empty one is sent with count 0 and clears a reader's table.
        if (npcspawns_ != null) {
            field.Name = "npcspawns_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npcspawns_.Count));
            Map<short, NpcGenTactic>.Enumerator __pos_21 = npcspawns_.GetEnumerator();
            while(__pos_21.MoveNext())
            {
                oprot.WriteI16(__pos_21.Current.Key);
                __pos_21.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The NPC generator tactics table by pool id.
/// </summary>
public class NpcGeneratorTacticsCfg : TBase
{
    /// <summary>
    /// Outermost of the tactics tables: i16 pool keys to TacticsNpcSpawnPool, each of which maps
    /// keys to tactics.
    /// </summary>
    public Map<short, TacticsNpcSpawnPool> npc_tactics_ = new Map<short, TacticsNpcSpawnPool>(0);

    public NpcGeneratorTacticsCfg()
    {
    }

    public NpcGeneratorTacticsCfg(NpcGeneratorTacticsCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Cloning recurses through pool, tactic, npc list and spawn point, allocating new objects at
    /// each level, so the result is independent of src.
    /// </summary>
    public void Clone(NpcGeneratorTacticsCfg src)
    {
        npc_tactics_ = new Map<short, TacticsNpcSpawnPool>(0);
        Map<short, TacticsNpcSpawnPool>.Enumerator __pos_22 = src.npc_tactics_.GetEnumerator();
        while(__pos_22.MoveNext())
        {
            TacticsNpcSpawnPool __value_22;
            __value_22 = new TacticsNpcSpawnPool();
            __value_22.Clone(__pos_22.Current.Value);
            npc_tactics_[__pos_22.Current.Key] = __value_22;
        }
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
                    if (field.Type == TType.Map) {
                        // Reading descends the same levels. A type mismatch at an inner field is
                        // skipped at that level without disturbing the outer loops.
                        npc_tactics_ = new Map<short, TacticsNpcSpawnPool>(0);
                        TMap _map_23 = iprot.ReadMapBegin();
                        npc_tactics_.Reset(_map_23.Count);
                        for(int _i_23 = 0; _i_23 < _map_23.Count; _i_23++)
                        {
                            short _key_23;
                            TacticsNpcSpawnPool _val_23;
                            _key_23 = iprot.ReadI16();
                            _val_23 = new TacticsNpcSpawnPool();
                            _val_23.Read(iprot);
                            npc_tactics_[_key_23] = _val_23;
                        }
                        iprot.ReadMapEnd();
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
        TStruct struc = new TStruct("NpcGeneratorTacticsCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each pool is written as its key followed by its full nested struct, down to the
        // coordinates of every spawn point.
        if (npc_tactics_ != null) {
            field.Name = "npc_tactics_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_tactics_.Count));
            Map<short, TacticsNpcSpawnPool>.Enumerator __pos_24 = npc_tactics_.GetEnumerator();
            while(__pos_24.MoveNext())
            {
                oprot.WriteI16(__pos_24.Current.Key);
                __pos_24.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One member of an NPC pool: the AI and class it spawns.
/// </summary>
public class NpcItem : TBase
{
    /// <summary>
    /// Field 1 is an i32 here and field 2 an i16, the reverse of TacticsNpcSpawnNpc, which holds
    /// the same pair of values. Bytes of one read as the other would hit a type mismatch on both
    /// ids, and both fields would be skipped.
    /// </summary>
    public int ai_id = 0;
    public short class_id = 0;

    public NpcItem()
    {
    }

    public NpcItem(NpcItem src)
    {
        Clone(src);
    }

    public void Clone(NpcItem src)
    {
        ai_id = src.ai_id;
        class_id = src.class_id;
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
            // Each id accepts one type only. A class id sent under id 1 as an i16 is skipped and
            // leaves ai_id unchanged.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        ai_id = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        class_id = iprot.ReadI16();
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
        TStruct struc = new TStruct("NpcItem");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ai_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_id);
        oprot.WriteFieldEnd();
        field.Name = "class_id";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// An NPC pool: one member is picked at random for each spawn.
/// </summary>
public class NpcPool : TBase
{
    /// <summary>
    /// Field 1, a list of NpcItem kept in stream order, so positions are the same after Read as
    /// they were at Write. It starts empty.
    /// </summary>
    public List<NpcItem> npc_pool = new List<NpcItem>();

    public NpcPool()
    {
    }

    public NpcPool(NpcPool src)
    {
        Clone(src);
    }

    public void Clone(NpcPool src)
    {
        // A new list is built with each NpcItem cloned. src.npc_pool must be non-null.
        npc_pool = new List<NpcItem>();
        for(int __idx_25 = 0; __idx_25 < src.npc_pool.Count; __idx_25++)
        {
            NpcItem __elem_25;
            __elem_25 = new NpcItem();
            __elem_25.Clone(src.npc_pool[__idx_25]);
            npc_pool.Add(__elem_25);
        }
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
                    if (field.Type == TType.List) {
                        // Replaces the list. A header with count 0 gives an empty list, not null.
                        npc_pool = new List<NpcItem>();
                        TList _list_26 = iprot.ReadListBegin();
                        for(int _i_26 = 0; _i_26 < _list_26.Count; _i_26++)
                        {
                            NpcItem _elem_26;
                            _elem_26 = new NpcItem();
                            _elem_26.Read(iprot);
                            npc_pool.Add(_elem_26);
                        }
                        iprot.ReadListEnd();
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
        TStruct struc = new TStruct("NpcPool");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null list is left out. Otherwise the list header gives the element count, followed by
        // one struct per element.
        if (npc_pool != null) {
            field.Name = "npc_pool";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, npc_pool.Count));
            for(int __idx_27 = 0; __idx_27 < npc_pool.Count; __idx_27++)
            {
                npc_pool[__idx_27].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A spawn point filled from an NPC pool: everything but the class and AI.
/// </summary>
public class NpcPoolSpawnCfg : TBase
{
    /// <summary>
    /// Holds the fields of NpcSpawnCfg except ai_id_, class_id_ and level_, renumbered from 1, so
    /// the two records are not interchangeable on the wire. Field 1 is an i32 in both (batch_id_
    /// here, ai_id_ there) and would be accepted. Field 2 is a byte here but an i16 there, so it
    /// would be skipped.
    /// </summary>
    public int batch_id_ = 0;
    public sbyte camp_ = 0;
    public short org_id_ = 0;
    public short direction_ = 0;
    /// <summary>
    /// Filled in place by Read and Clone, never replaced.
    /// </summary>
    public Coodinate2D pos_ = new Coodinate2D();
    public int talk_id_ = 0;

    public NpcPoolSpawnCfg()
    {
    }

    public NpcPoolSpawnCfg(NpcPoolSpawnCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Values are copied directly, and pos_ is cloned into this instance's own Coodinate2D.
    /// </summary>
    public void Clone(NpcPoolSpawnCfg src)
    {
        batch_id_ = src.batch_id_;
        camp_ = src.camp_;
        org_id_ = src.org_id_;
        direction_ = src.direction_;
        pos_.Clone(src.pos_);
        talk_id_ = src.talk_id_;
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
                        batch_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Byte) {
                        camp_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I16) {
                        org_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I16) {
                        direction_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Position is id 5 here, where NpcSpawnCfg uses id 7.
                case 5:
                    if (field.Type == TType.Struct) {
                        pos_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        talk_id_ = iprot.ReadI32();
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
    /// Fields go out in id order 1 to 6. pos_ is the only one that can be skipped, and only when it
    /// is null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("NpcPoolSpawnCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "batch_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(batch_id_);
        oprot.WriteFieldEnd();
        field.Name = "camp_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(camp_);
        oprot.WriteFieldEnd();
        field.Name = "org_id_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(org_id_);
        oprot.WriteFieldEnd();
        field.Name = "direction_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(direction_);
        oprot.WriteFieldEnd();
        if (pos_ != null) {
            field.Name = "pos_";
            field.Type = TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "talk_id_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(talk_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The NPC pool table by pool id.
/// </summary>
public class NpcLib : TBase
{
    /// <summary>
    /// Field 1: i16 pool keys to NpcPool.
    /// </summary>
    public Map<short, NpcPool> npc_lib = new Map<short, NpcPool>(0);

    public NpcLib()
    {
    }

    public NpcLib(NpcLib src)
    {
        Clone(src);
    }

    /// <summary>
    /// Each pool is cloned into a new NpcPool, whose own Clone copies its item list.
    /// </summary>
    public void Clone(NpcLib src)
    {
        npc_lib = new Map<short, NpcPool>(0);
        Map<short, NpcPool>.Enumerator __pos_28 = src.npc_lib.GetEnumerator();
        while(__pos_28.MoveNext())
        {
            NpcPool __value_28;
            __value_28 = new NpcPool();
            __value_28.Clone(__pos_28.Current.Value);
            npc_lib[__pos_28.Current.Key] = __value_28;
        }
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
                    if (field.Type == TType.Map) {
                        // Each entry is an i16 key followed by an NpcPool struct, and the pool's
                        // own list is read inside that struct.
                        npc_lib = new Map<short, NpcPool>(0);
                        TMap _map_29 = iprot.ReadMapBegin();
                        npc_lib.Reset(_map_29.Count);
                        for(int _i_29 = 0; _i_29 < _map_29.Count; _i_29++)
                        {
                            short _key_29;
                            NpcPool _val_29;
                            _key_29 = iprot.ReadI16();
                            _val_29 = new NpcPool();
                            _val_29.Read(iprot);
                            npc_lib[_key_29] = _val_29;
                        }
                        iprot.ReadMapEnd();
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
        TStruct struc = new TStruct("NpcLib");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null table is left out and a reader keeps its own. An empty one is sent with count 0.
        if (npc_lib != null) {
            field.Name = "npc_lib";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_lib.Count));
            Map<short, NpcPool>.Enumerator __pos_30 = npc_lib.GetEnumerator();
            while(__pos_30.MoveNext())
            {
                oprot.WriteI16(__pos_30.Current.Key);
                __pos_30.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Base attributes of one level, from which an NPC's stats at that level are derived.
/// </summary>
public class LevelAttrData : TBase
{
    /// <summary>
    /// Fields 1 to 3 are i32 and field 4 is a double.
    /// </summary>
    public int base_hp_ = 0;
    public int base_atk_ = 0;
    public int base_def_ = 0;
    public double skill_hurt_rate_ = 0.0;

    public LevelAttrData()
    {
    }

    public LevelAttrData(LevelAttrData src)
    {
        Clone(src);
    }

    public void Clone(LevelAttrData src)
    {
        base_hp_ = src.base_hp_;
        base_atk_ = src.base_atk_;
        base_def_ = src.base_def_;
        skill_hurt_rate_ = src.skill_hurt_rate_;
    }

    /// <summary>
    /// Each of the four ids takes one type: base stats arrive as i32, the rate as a double.
    /// Anything else is skipped and keeps its prior value.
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
                case 1:
                    if (field.Type == TType.I32) {
                        base_hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        base_atk_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        base_def_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Double) {
                        skill_hurt_rate_ = iprot.ReadDouble();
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
    /// All four values are always written, so a record written here reads back with the same
    /// values.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("LevelAttrData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "base_hp_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(base_hp_);
        oprot.WriteFieldEnd();
        field.Name = "base_atk_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(base_atk_);
        oprot.WriteFieldEnd();
        field.Name = "base_def_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(base_def_);
        oprot.WriteFieldEnd();
        field.Name = "skill_hurt_rate_";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(skill_hurt_rate_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The per-level attribute table by level.
/// </summary>
public class LevelAttrCfg : TBase
{
    /// <summary>
    /// Field 1: i16 keys to LevelAttrData.
    /// </summary>
    public Map<short, LevelAttrData> data_ = new Map<short, LevelAttrData>(0);

    public LevelAttrCfg()
    {
    }

    public LevelAttrCfg(LevelAttrCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Each record is cloned into a new LevelAttrData, so the copy's records can be edited without
    /// touching src's.
    /// </summary>
    public void Clone(LevelAttrCfg src)
    {
        data_ = new Map<short, LevelAttrData>(0);
        Map<short, LevelAttrData>.Enumerator __pos_31 = src.data_.GetEnumerator();
        while(__pos_31.MoveNext())
        {
            LevelAttrData __value_31;
            __value_31 = new LevelAttrData();
            __value_31.Clone(__pos_31.Current.Value);
            data_[__pos_31.Current.Key] = __value_31;
        }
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
                    if (field.Type == TType.Map) {
                        // Replaces the table with just the keys in the stream. A key present
                        // before but missing from the stream is gone from the map afterwards.
                        data_ = new Map<short, LevelAttrData>(0);
                        TMap _map_32 = iprot.ReadMapBegin();
                        data_.Reset(_map_32.Count);
                        for(int _i_32 = 0; _i_32 < _map_32.Count; _i_32++)
                        {
                            short _key_32;
                            LevelAttrData _val_32;
                            _key_32 = iprot.ReadI16();
                            _val_32 = new LevelAttrData();
                            _val_32.Read(iprot);
                            data_[_key_32] = _val_32;
                        }
                        iprot.ReadMapEnd();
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
        TStruct struc = new TStruct("LevelAttrCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Skipped when null, which leaves a reader's own table untouched.
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, data_.Count));
            Map<short, LevelAttrData>.Enumerator __pos_33 = data_.GetEnumerator();
            while(__pos_33.MoveNext())
            {
                oprot.WriteI16(__pos_33.Current.Key);
                __pos_33.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
