/*
 * Serializes scene and bag records for NPCs, servants, items, talents, training, fates, PvP
 * rewards and notices with Thrift, and lets each record copy itself through Clone. Write emits
 * each field under a fixed numeric ID and wire type and ends with a stop marker. Read loops over
 * incoming fields until that marker, keeps only known IDs that arrive with their expected type,
 * and skips everything else, so writer and reader must agree on those IDs and types. Records nest
 * by calling the inner type's own Read, Write and Clone, as ServantItemData does with
 * LearnedSkill, FateRelationData, ItemDataBase, TrainRecord and ServantTalentData. The NPC and
 * servant types extend CreatureInfo and always handle the inherited part first, before their own
 * struct, in Read, Write and Clone alike.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// What a scene knows of an NPC: the CreatureInfo part, then how it dies and comes back, its attack's spread, speed (hundredths) and job.
/// </summary>
public class NpcInfo : CreatureInfo
{
    /// <summary>
    /// Held as a float but carried as a Thrift double under ID 1. Write widens it and Read narrows
    /// it back, so a value such as 2.5 makes the round trip unchanged. A double outside float range
    /// read from the stream becomes infinity when cast.
    /// </summary>
    public float respawn_delay_ = 0f;
    /// <summary>
    /// ID 2, a signed byte on the wire, so only -128 to 127 can be carried. job_type_ under ID 5
    /// has the same range.
    /// </summary>
    public sbyte elite_type_ = 0;
    /// <summary>
    /// ID 3, kept and sent as a double with no conversion, unlike respawn_delay_.
    /// </summary>
    public double atk_float_ = 0.0;
    /// <summary>
    /// ID 4, a 16-bit integer on both sides, so the range is -32768 to 32767.
    /// </summary>
    public short speed_ = 0;
    public sbyte job_type_ = 0;

    /// <summary>
    /// Leaves every field at its initializer value. These are also the values Read keeps for any
    /// field the stream leaves out when it fills a fresh object.
    /// </summary>
    public NpcInfo()
    {
    }

    /// <summary>
    /// The call binds to Clone(NpcInfo), which is not virtual. Even when src is a MonsterInfo or
    /// FunctionNpcInfo, only the inherited part and the five NPC fields are copied.
    /// </summary>
    public NpcInfo(NpcInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Hands the inherited CreatureInfo part to base.Clone first, then copies the five NPC fields.
    /// All five are value types, so the copy shares nothing with src for them. A null src throws as
    /// soon as its fields are read.
    /// </summary>
    public void Clone(NpcInfo src)
    {
        base.Clone(src);
        respawn_delay_ = src.respawn_delay_;
        elite_type_ = src.elite_type_;
        atk_float_ = src.atk_float_;
        speed_ = src.speed_;
        job_type_ = src.job_type_;
    }

    /// <summary>
    /// Calls base.Read before opening its own NpcInfo struct in the same stream. It can only parse
    /// data laid out by the matching Write, which emits the inherited part and then this struct in
    /// that same order.
    /// </summary>
    public override void Read(TProtocol iprot)
    {
        base.Read(iprot);
        TField field;
        iprot.ReadStructBegin();
        // Fields may arrive in any order and any may be absent. The loop runs until the stop
        // marker. An absent field keeps whatever value the object already held, because nothing is
        // reset before reading.
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // The stop marker closes the struct and carries no usable ID, so it has to be tested
            // before the switch on field.ID.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                // Each known ID is accepted only with its expected wire type. A field with a known
                // ID but another type is skipped whole by TProtocolUtil.Skip, so the stream stays
                // aligned for the next ReadFieldBegin and the member keeps its old value.
                case 1:
                    if (field.Type == TType.Double) {
                        // Narrows the double to float. For example, 0.1 sent as a double comes
                        // back as the nearest float, about 0.100000001.
                        respawn_delay_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Byte) {
                        elite_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Double) {
                        atk_float_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I16) {
                        speed_ = iprot.ReadI16();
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
                // Unknown IDs are skipped rather than rejected. A sender can add fields this
                // reader does not know without breaking it.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Runs after every field, whether it was read or skipped, so each ReadFieldBegin is
            // paired with an end before the loop asks for the next field.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the inherited part through base.Write, then its own NpcInfo struct with IDs 1 to 5 in
    /// ascending order and a stop marker. Every field is written unconditionally, because none of
    /// them can be null.
    /// </summary>
    public override void Write(TProtocol oprot)
    {
        base.Write(oprot);
        TStruct struc = new TStruct("NpcInfo");
        oprot.WriteStructBegin(struc);
        // One TField is reused for all five fields, with its name, type and ID overwritten before
        // each WriteFieldBegin. The type set here must equal the type Read checks for that ID, or
        // the reader will skip the value.
        TField field = new TField();
        field.Name = "respawn_delay_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The float is widened implicitly to double, which matches the Double type declared for ID
        // 1. Widening is exact, so no precision is lost on the way out.
        oprot.WriteDouble(respawn_delay_);
        oprot.WriteFieldEnd();
        field.Name = "elite_type_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(elite_type_);
        oprot.WriteFieldEnd();
        field.Name = "atk_float_";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(atk_float_);
        oprot.WriteFieldEnd();
        field.Name = "speed_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(speed_);
        oprot.WriteFieldEnd();
        field.Name = "job_type_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(job_type_);
        oprot.WriteFieldEnd();
        // The stop marker is what ends the reader's loop. Without it, Read would keep consuming
        // whatever bytes follow as further fields.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// An NPC that fights.
/// </summary>
public class MonsterInfo : NpcInfo
{

    public MonsterInfo()
    {
    }

    /// <summary>
    /// Binds to Clone(MonsterInfo). Only the NpcInfo and inherited parts exist to copy.
    /// </summary>
    public MonsterInfo(MonsterInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// MonsterInfo adds no fields, so cloning it is the NpcInfo copy alone, inherited part
    /// included.
    /// </summary>
    public void Clone(MonsterInfo src)
    {
        base.Clone(src);
    }

    /// <summary>
    /// Reads the whole NpcInfo chain, then an empty MonsterInfo struct of its own. Any fields found
    /// there are skipped, but the struct framing must still be present, so that Read and Write stay
    /// in step.
    /// </summary>
    public override void Read(TProtocol iprot)
    {
        base.Read(iprot);
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            // Every field ID falls into default and is skipped, whatever its type.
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

    /// <summary>
    /// Writes the NpcInfo chain and then a MonsterInfo struct holding only a stop marker. Dropping
    /// this empty struct would leave a reader waiting for a struct that never arrives.
    /// </summary>
    public override void Write(TProtocol oprot)
    {
        base.Write(oprot);
        TStruct struc = new TStruct("MonsterInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// An NPC to talk to: its talk script.
/// </summary>
public class FunctionNpcInfo : NpcInfo
{
    /// <summary>
    /// ID 1 of the FunctionNpcInfo struct, sent as a 32-bit integer. IDs restart at 1 in each
    /// class's own struct, so this does not clash with respawn_delay_, which is ID 1 of the
    /// separate NpcInfo struct.
    /// </summary>
    public int talk_script_id_ = 0;

    public FunctionNpcInfo()
    {
    }

    /// <summary>
    /// Binds to Clone(FunctionNpcInfo), so the talk script ID is copied along with the NpcInfo and
    /// inherited parts.
    /// </summary>
    public FunctionNpcInfo(FunctionNpcInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the NpcInfo chain through base.Clone, then the one value field of its own.
    /// </summary>
    public void Clone(FunctionNpcInfo src)
    {
        base.Clone(src);
        talk_script_id_ = src.talk_script_id_;
    }

    /// <summary>
    /// The stream holds three parts in a row: the CreatureInfo part and the NpcInfo struct, both
    /// read by base.Read, then this struct holding talk_script_id_. A script ID that arrives with
    /// any type other than I32 is skipped, and the field keeps its previous value.
    /// </summary>
    public override void Read(TProtocol iprot)
    {
        base.Read(iprot);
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
                        talk_script_id_ = iprot.ReadI32();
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
    /// Mirrors Read: the NpcInfo chain first, then a struct with the single I32 field under ID 1
    /// and a stop marker.
    /// </summary>
    public override void Write(TProtocol oprot)
    {
        base.Write(oprot);
        TStruct struc = new TStruct("FunctionNpcInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "talk_script_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(talk_script_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant in a scene: the CreatureInfo part, then its learned skills and talents and growth.
/// </summary>
public class ServantInfo : CreatureInfo
{
    /// <summary>
    /// Maps an int key, written as a bare i32, to a LearnedSkill struct. The key travels separately
    /// from the value's own skill_id_.
    /// </summary>
    public Map<int, LearnedSkill> learned_skills_ = new Map<int, LearnedSkill>(0);
    /// <summary>
    /// Maps a signed-byte key to a whole ItemDataBase record, attribute lists included.
    /// </summary>
    public Map<sbyte, ItemDataBase> learned_talents_ = new Map<sbyte, ItemDataBase>(0);
    /// <summary>
    /// ID 3, a signed byte. grade_ is ID 4 (16-bit), gradation_ is ID 5 (byte) and class_id_ is ID
    /// 6 (16-bit). class_id_ here is 16-bit, while ItemDataBase's class_id_ is 32-bit.
    /// </summary>
    public sbyte job_ = 0;
    public short grade_ = 0;
    public sbyte gradation_ = 0;
    public short class_id_ = 0;

    public ServantInfo()
    {
    }

    /// <summary>
    /// Binds to Clone(ServantInfo), so the copy gets its own maps and entry objects.
    /// </summary>
    public ServantInfo(ServantInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the inherited part through base.Clone, then rebuilds both maps. Each entry's value is
    /// a fresh object filled by that type's own Clone, so editing the clone's skills or talents
    /// leaves src untouched. Keys are value types and are copied as they are.
    /// </summary>
    public void Clone(ServantInfo src)
    {
        base.Clone(src);
        // The map is replaced instead of cleared. Any outside reference to the old map keeps its
        // old contents, and entries already held by this object are dropped.
        learned_skills_ = new Map<int, LearnedSkill>(0);
        Map<int, LearnedSkill>.Enumerator __pos_1 = src.learned_skills_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            LearnedSkill __value_1;
            __value_1 = new LearnedSkill();
            // LearnedSkill.Clone copies its three value fields, so each copied entry is fully
            // independent of the source entry.
            __value_1.Clone(__pos_1.Current.Value);
            learned_skills_[__pos_1.Current.Key] = __value_1;
        }
        learned_talents_ = new Map<sbyte, ItemDataBase>(0);
        Map<sbyte, ItemDataBase>.Enumerator __pos_2 = src.learned_talents_.GetEnumerator();
        while(__pos_2.MoveNext())
        {
            ItemDataBase __value_2;
            __value_2 = new ItemDataBase();
            // ItemDataBase.Clone rebuilds its own lists and map, so the talent copy reaches all
            // the way down to the attribute entries.
            __value_2.Clone(__pos_2.Current.Value);
            learned_talents_[__pos_2.Current.Key] = __value_2;
        }
        job_ = src.job_;
        grade_ = src.grade_;
        gradation_ = src.gradation_;
        class_id_ = src.class_id_;
    }

    /// <summary>
    /// The inherited part comes first through base.Read, then the ServantInfo struct with two maps
    /// under IDs 1 and 2 and four scalars under IDs 3 to 6.
    /// </summary>
    public override void Read(TProtocol iprot)
    {
        base.Read(iprot);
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
                    // A fresh Map is made each time ID 1 arrives, so entries from an earlier Read
                    // or from the initializer never mix with the incoming ones. If ID 1 is absent,
                    // the old map stays as it was.
                    if (field.Type == TType.Map) {
                        learned_skills_ = new Map<int, LearnedSkill>(0);
                        TMap _map_3 = iprot.ReadMapBegin();
                        // The loop then reads exactly the count announced in the header. A count
                        // of zero leaves an empty map, which is still distinct from keeping the
                        // old one.
                        learned_skills_.Reset(_map_3.Count);
                        for(int _i_3 = 0; _i_3 < _map_3.Count; _i_3++)
                        {
                            int _key_3;
                            LearnedSkill _val_3;
                            // Each pair is a bare i32 key followed by a full LearnedSkill struct.
                            // This matches the I32 and Struct types that Write declares in its
                            // TMap header.
                            _key_3 = iprot.ReadI32();
                            _val_3 = new LearnedSkill();
                            _val_3.Read(iprot);
                            learned_skills_[_key_3] = _val_3;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        learned_talents_ = new Map<sbyte, ItemDataBase>(0);
                        TMap _map_4 = iprot.ReadMapBegin();
                        learned_talents_.Reset(_map_4.Count);
                        for(int _i_4 = 0; _i_4 < _map_4.Count; _i_4++)
                        {
                            sbyte _key_4;
                            ItemDataBase _val_4;
                            // Talent keys are single signed bytes, so at most 256 distinct keys
                            // can be held. Each value is parsed by ItemDataBase.Read, including
                            // that record's own lists and map.
                            _key_4 = iprot.ReadByte();
                            _val_4 = new ItemDataBase();
                            _val_4.Read(iprot);
                            learned_talents_[_key_4] = _val_4;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Byte) {
                        job_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I16) {
                        grade_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Byte) {
                        gradation_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I16) {
                        class_id_ = iprot.ReadI16();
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
    /// Writes the inherited part first, then the ServantInfo struct. The maps are written only when
    /// non-null, and the four scalars always.
    /// </summary>
    public override void Write(TProtocol oprot)
    {
        base.Write(oprot);
        TStruct struc = new TStruct("ServantInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null map is left out, and the reader then keeps its own value for ID 1. An empty map
        // is still written, as a header with a count of zero.
        if (learned_skills_ != null) {
            field.Name = "learned_skills_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header states the key type, the value type and the entry count up front. Count
            // must equal the number of pairs the loop writes, or the reader will drift out of
            // alignment.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
            Map<int, LearnedSkill>.Enumerator __pos_5 = learned_skills_.GetEnumerator();
            while(__pos_5.MoveNext())
            {
                oprot.WriteI32(__pos_5.Current.Key);
                // Each value writes its own struct framing and stop marker, so the map body needs
                // nothing more between entries.
                __pos_5.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (learned_talents_ != null) {
            field.Name = "learned_talents_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // Talent keys go out as bytes and values as ItemDataBase structs, matching the types
            // the reader checks for ID 2.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, learned_talents_.Count));
            Map<sbyte, ItemDataBase>.Enumerator __pos_6 = learned_talents_.GetEnumerator();
            while(__pos_6.MoveNext())
            {
                oprot.WriteByte(__pos_6.Current.Key);
                __pos_6.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        // The four scalars follow the maps in ascending ID order. The reader does not depend on
        // that order, but the IDs and types must stay as Read expects them.
        field.Name = "job_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(job_);
        oprot.WriteFieldEnd();
        field.Name = "grade_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(grade_);
        oprot.WriteFieldEnd();
        field.Name = "gradation_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(gradation_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A skill a servant has learned, its level and the op (click, switch, assist ...) that plays it.
/// </summary>
public class LearnedSkill : TBase
{
    /// <summary>
    /// ID 1, a 32-bit integer. skill_level_ is ID 2 (16-bit) and op_type_ is ID 3 (signed byte).
    /// </summary>
    public int skill_id_ = 0;
    public short skill_level_ = 0;
    public sbyte op_type_ = 0;

    public LearnedSkill()
    {
    }

    /// <summary>
    /// Binds to Clone(LearnedSkill), which copies all three fields.
    /// </summary>
    public LearnedSkill(LearnedSkill src)
    {
        Clone(src);
    }

    /// <summary>
    /// All three fields are value types, so assigning them makes a complete, independent copy.
    /// </summary>
    public void Clone(LearnedSkill src)
    {
        skill_id_ = src.skill_id_;
        skill_level_ = src.skill_level_;
        op_type_ = src.op_type_;
    }

    /// <summary>
    /// A plain TBase record with no base part, so it reads exactly one struct. It is virtual, so
    /// the maps that call Read on a LearnedSkill will use any override.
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
            // The three IDs are matched against I32, I16 and Byte. A mismatch skips the value and
            // keeps the field's previous value.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        skill_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        skill_level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Byte) {
                        op_type_ = iprot.ReadByte();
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
    /// Writes all three fields every time, in ID order, then the stop marker that ends the reader's
    /// loop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("LearnedSkill");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "skill_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_id_);
        oprot.WriteFieldEnd();
        field.Name = "skill_level_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(skill_level_);
        oprot.WriteFieldEnd();
        field.Name = "op_type_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(op_type_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One item of a bag: its guid, config class, count and the guid of what holds it.
/// </summary>
public class ItemDataBase : TBase
{
    /// <summary>
    /// ID 1, a 64-bit integer. owner_guid_ is ID 4 with the same type, and class_id_ and count_ are
    /// IDs 2 and 3 as 32-bit integers.
    /// </summary>
    public long guid_ = 0L;
    public int class_id_ = 0;
    public int count_ = 0;
    public long owner_guid_ = 0L;
    /// <summary>
    /// Lists keep order and allow repeats, unlike the maps in this file. Write emits entries in
    /// index order and Read appends them in stream order, so the order survives a round trip.
    /// attrs_ is ID 5.
    /// </summary>
    public List<EquipAttrData> attrs_ = new List<EquipAttrData>();
    /// <summary>
    /// ID 6, a list of the same element type as attrs_, kept and sent separately from it.
    /// </summary>
    public List<EquipAttrData> rate_attrs_ = new List<EquipAttrData>();
    /// <summary>
    /// ID 7, a map from signed byte to 16-bit value. Both are primitives, so Clone copies values
    /// directly and Read parses them without nested structs.
    /// </summary>
    public Map<sbyte, short> ex_attrs_ = new Map<sbyte, short>(0);

    public ItemDataBase()
    {
    }

    /// <summary>
    /// Binds to Clone(ItemDataBase), which rebuilds all three containers.
    /// </summary>
    public ItemDataBase(ItemDataBase src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the four scalars by value, then rebuilds both lists and the map. The copy's
    /// containers are new objects, so adding, removing or editing entries on one side does not show
    /// on the other.
    /// </summary>
    public void Clone(ItemDataBase src)
    {
        guid_ = src.guid_;
        class_id_ = src.class_id_;
        count_ = src.count_;
        owner_guid_ = src.owner_guid_;
        attrs_ = new List<EquipAttrData>();
        // Each element becomes a new EquipAttrData filled by its own Clone and appended in the
        // same index order as the source list.
        for(int __idx_901 = 0; __idx_901 < src.attrs_.Count; __idx_901++)
        {
            EquipAttrData __elem_901;
            __elem_901 = new EquipAttrData();
            __elem_901.Clone(src.attrs_[__idx_901]);
            attrs_.Add(__elem_901);
        }
        rate_attrs_ = new List<EquipAttrData>();
        for(int __idx_902 = 0; __idx_902 < src.rate_attrs_.Count; __idx_902++)
        {
            EquipAttrData __elem_902;
            __elem_902 = new EquipAttrData();
            __elem_902.Clone(src.rate_attrs_[__idx_902]);
            rate_attrs_.Add(__elem_902);
        }
        // The map values are shorts, so assigning them copies them. No nested Clone is needed
        // here.
        ex_attrs_ = new Map<sbyte, short>(0);
        Map<sbyte, short>.Enumerator __pos_903 = src.ex_attrs_.GetEnumerator();
        while(__pos_903.MoveNext())
        {
            short __value_903;
            __value_903 = __pos_903.Current.Value;
            ex_attrs_[__pos_903.Current.Key] = __value_903;
        }
    }

    /// <summary>
    /// Seven IDs are known: four scalars, two lists and one map. A list or map that is present
    /// replaces the previous container; one that is absent leaves it in place.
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
                    if (field.Type == TType.I64) {
                        guid_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        class_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I64) {
                        owner_guid_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.List) {
                        attrs_ = new List<EquipAttrData>();
                        // A list header carries only the element type and the count. The loop
                        // reads exactly that many EquipAttrData structs and appends them in order.
                        // A count of zero leaves the new list empty.
                        TList _list_904 = iprot.ReadListBegin();
                        for(int _i_904 = 0; _i_904 < _list_904.Count; _i_904++)
                        {
                            EquipAttrData _elem_904;
                            _elem_904 = new EquipAttrData();
                            _elem_904.Read(iprot);
                            attrs_.Add(_elem_904);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.List) {
                        // Same pattern as attrs_ but for ID 6. Entries from the two lists are
                        // never merged.
                        rate_attrs_ = new List<EquipAttrData>();
                        TList _list_905 = iprot.ReadListBegin();
                        for(int _i_905 = 0; _i_905 < _list_905.Count; _i_905++)
                        {
                            EquipAttrData _elem_905;
                            _elem_905 = new EquipAttrData();
                            _elem_905.Read(iprot);
                            rate_attrs_.Add(_elem_905);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.Map) {
                        ex_attrs_ = new Map<sbyte, short>(0);
                        TMap _map_906 = iprot.ReadMapBegin();
                        ex_attrs_.Reset(_map_906.Count);
                        for(int _i_906 = 0; _i_906 < _map_906.Count; _i_906++)
                        {
                            sbyte _key_906;
                            short _val_906;
                            // Each pair is a byte key followed directly by an i16 value, with no
                            // struct wrapper, matching the Byte and I16 types in Write's header.
                            _key_906 = iprot.ReadByte();
                            _val_906 = iprot.ReadI16();
                            ex_attrs_[_key_906] = _val_906;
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

    /// <summary>
    /// The four scalars are always written. The two lists and the map are written only when
    /// non-null, each with a header whose count must match the entries that follow.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ItemDataBase");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "guid_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(guid_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "count_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(count_);
        oprot.WriteFieldEnd();
        field.Name = "owner_guid_";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(owner_guid_);
        oprot.WriteFieldEnd();
        if (attrs_ != null) {
            field.Name = "attrs_";
            field.Type = TType.List;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            // The header declares Struct elements and the list count. Each element's Write
            // supplies its own struct framing, so nothing separates the elements here.
            oprot.WriteListBegin(new TList(TType.Struct, attrs_.Count));
            for(int __idx_907 = 0; __idx_907 < attrs_.Count; __idx_907++)
            {
                attrs_[__idx_907].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (rate_attrs_ != null) {
            field.Name = "rate_attrs_";
            field.Type = TType.List;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, rate_attrs_.Count));
            for(int __idx_908 = 0; __idx_908 < rate_attrs_.Count; __idx_908++)
            {
                rate_attrs_[__idx_908].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (ex_attrs_ != null) {
            field.Name = "ex_attrs_";
            field.Type = TType.Map;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            // Declares byte keys and I16 values, so each entry below is written as exactly one
            // byte call followed by one i16 call.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, ex_attrs_.Count));
            Map<sbyte, short>.Enumerator __pos_909 = ex_attrs_.GetEnumerator();
            while(__pos_909.MoveNext())
            {
                oprot.WriteByte(__pos_909.Current.Key);
                oprot.WriteI16(__pos_909.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A fate (缘分) of a servant and whether it is active.
/// </summary>
public class FateRelationData : TBase
{
    /// <summary>
    /// ID 1, a 16-bit integer. active_ is ID 2, carried as a Thrift bool.
    /// </summary>
    public short fate_id_ = 0;
    public bool active_ = false;

    public FateRelationData()
    {
    }

    /// <summary>
    /// Binds to Clone(FateRelationData), which copies both value fields.
    /// </summary>
    public FateRelationData(FateRelationData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both fields are value types, so this is a complete copy.
    /// </summary>
    public void Clone(FateRelationData src)
    {
        fate_id_ = src.fate_id_;
        active_ = src.active_;
    }

    /// <summary>
    /// Reads one struct with no base part. A missing active_ keeps its previous value, which is
    /// false on a fresh object.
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
                    if (field.Type == TType.I16) {
                        fate_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Bool) {
                        active_ = iprot.ReadBool();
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
    /// Always writes both fields and then the stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("FateRelationData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "fate_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(fate_id_);
        oprot.WriteFieldEnd();
        field.Name = "active_";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(active_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant's training of one attribute: its ordinary and strengthened points.
/// </summary>
public class TrainRecord : TBase
{
    /// <summary>
    /// ID 1, a 16-bit integer. strengthen_point_ is ID 2 with the same type, so each count lies
    /// within -32768 to 32767.
    /// </summary>
    public short ordinary_point_ = 0;
    public short strengthen_point_ = 0;

    public TrainRecord()
    {
    }

    /// <summary>
    /// Binds to Clone(TrainRecord), which copies both counts.
    /// </summary>
    public TrainRecord(TrainRecord src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both fields are value types, so assigning them is a full copy.
    /// </summary>
    public void Clone(TrainRecord src)
    {
        ordinary_point_ = src.ordinary_point_;
        strengthen_point_ = src.strengthen_point_;
    }

    /// <summary>
    /// Reads one struct. Either count may be absent, and it then keeps its previous value.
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
                    if (field.Type == TType.I16) {
                        ordinary_point_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        strengthen_point_ = iprot.ReadI16();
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
    /// Always writes both counts, in ID order, then the stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TrainRecord");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ordinary_point_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(ordinary_point_);
        oprot.WriteFieldEnd();
        field.Name = "strengthen_point_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(strengthen_point_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The talents a servant has learned, by slot.
/// </summary>
public class ServantTalentData : TBase
{
    /// <summary>
    /// Two separate maps share the signed-byte key type: learned_talents_ under ID 1 and
    /// learned_talents_pos_ under ID 2. Read, Write and Clone treat them independently, so a key
    /// present in one need not appear in the other.
    /// </summary>
    public Map<sbyte, ItemDataBase> learned_talents_ = new Map<sbyte, ItemDataBase>(0);
    public Map<sbyte, TalentPosData> learned_talents_pos_ = new Map<sbyte, TalentPosData>(0);

    public ServantTalentData()
    {
    }

    /// <summary>
    /// Binds to Clone(ServantTalentData), which rebuilds both maps.
    /// </summary>
    public ServantTalentData(ServantTalentData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both maps are replaced with new ones. Each value is a fresh ItemDataBase or TalentPosData
    /// filled by that type's own Clone, so the copy and src share no entry objects.
    /// </summary>
    public void Clone(ServantTalentData src)
    {
        learned_talents_ = new Map<sbyte, ItemDataBase>(0);
        Map<sbyte, ItemDataBase>.Enumerator __pos_7 = src.learned_talents_.GetEnumerator();
        while(__pos_7.MoveNext())
        {
            ItemDataBase __value_7;
            __value_7 = new ItemDataBase();
            __value_7.Clone(__pos_7.Current.Value);
            learned_talents_[__pos_7.Current.Key] = __value_7;
        }
        learned_talents_pos_ = new Map<sbyte, TalentPosData>(0);
        Map<sbyte, TalentPosData>.Enumerator __pos_901 = src.learned_talents_pos_.GetEnumerator();
        while(__pos_901.MoveNext())
        {
            TalentPosData __value_901;
            __value_901 = new TalentPosData();
            __value_901.Clone(__pos_901.Current.Value);
            learned_talents_pos_[__pos_901.Current.Key] = __value_901;
        }
    }

    /// <summary>
    /// Each map is replaced only when its ID arrives with the Map type. The other map keeps what it
    /// held, which matters because ServantItemData reads into an existing instance of this class.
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
                    // The new map discards earlier entries before the incoming ones are added, so
                    // a repeated Read does not accumulate talents.
                    if (field.Type == TType.Map) {
                        learned_talents_ = new Map<sbyte, ItemDataBase>(0);
                        TMap _map_8 = iprot.ReadMapBegin();
                        learned_talents_.Reset(_map_8.Count);
                        for(int _i_8 = 0; _i_8 < _map_8.Count; _i_8++)
                        {
                            sbyte _key_8;
                            ItemDataBase _val_8;
                            _key_8 = iprot.ReadByte();
                            _val_8 = new ItemDataBase();
                            _val_8.Read(iprot);
                            learned_talents_[_key_8] = _val_8;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        learned_talents_pos_ = new Map<sbyte, TalentPosData>(0);
                        TMap _map_902 = iprot.ReadMapBegin();
                        learned_talents_pos_.Reset(_map_902.Count);
                        for(int _i_902 = 0; _i_902 < _map_902.Count; _i_902++)
                        {
                            sbyte _key_902;
                            TalentPosData _val_902;
                            // Keys are bytes and values are full TalentPosData structs, matching
                            // the Byte and Struct types that Write declares for ID 2.
                            _key_902 = iprot.ReadByte();
                            _val_902 = new TalentPosData();
                            _val_902.Read(iprot);
                            learned_talents_pos_[_key_902] = _val_902;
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

    /// <summary>
    /// Writes each map only when it is non-null. An empty map still goes out with a count of zero,
    /// and ends with the stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantTalentData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (learned_talents_ != null) {
            field.Name = "learned_talents_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, learned_talents_.Count));
            Map<sbyte, ItemDataBase>.Enumerator __pos_9 = learned_talents_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                oprot.WriteByte(__pos_9.Current.Key);
                __pos_9.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (learned_talents_pos_ != null) {
            field.Name = "learned_talents_pos_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, learned_talents_pos_.Count));
            Map<sbyte, TalentPosData>.Enumerator __pos_903 = learned_talents_pos_.GetEnumerator();
            while(__pos_903.MoveNext())
            {
                oprot.WriteByte(__pos_903.Current.Key);
                __pos_903.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant as the bag keeps it: its guid, class, status (ServantStatus), skills, fates, equipment, grade and level.
/// </summary>
public class ServantItemData : TBase
{
    /// <summary>
    /// ID 1, a 64-bit integer. class_id_ is ID 2 (16-bit) and status_ is ID 3 (signed byte).
    /// </summary>
    public long guid_ = 0L;
    public short class_id_ = 0;
    public sbyte status_ = 0;
    /// <summary>
    /// ID 4, keyed by an i32 and holding LearnedSkill structs, laid out the same way as in
    /// ServantInfo.
    /// </summary>
    public Map<int, LearnedSkill> learned_skills_ = new Map<int, LearnedSkill>(0);
    /// <summary>
    /// ID 5, keyed by a 16-bit integer. Each FateRelationData value also carries its own fate_id_,
    /// which travels separately from the key.
    /// </summary>
    public Map<short, FateRelationData> fate_relation_ = new Map<short, FateRelationData>(0);
    /// <summary>
    /// ID 6, keyed by a signed byte and holding whole ItemDataBase records with their attribute
    /// lists.
    /// </summary>
    public Map<sbyte, ItemDataBase> equips_ = new Map<sbyte, ItemDataBase>(0);
    public short grade_ = 0;
    public short level_ = 0;
    /// <summary>
    /// A nested struct under ID 9, created by the initializer. Read and Clone fill this existing
    /// object instead of replacing it, so references taken to it stay valid.
    /// </summary>
    public ServantTalentData talents_ = new ServantTalentData();
    /// <summary>
    /// ID 10, keyed by a signed byte and holding one TrainRecord per key.
    /// </summary>
    public Map<sbyte, TrainRecord> train_record_ = new Map<sbyte, TrainRecord>(0);
    public sbyte gradation_ = 0;
    /// <summary>
    /// ID 12, a 64-bit integer. gradation_expr_ is ID 14 with the same type, and quality_ is ID 13
    /// as a signed byte.
    /// </summary>
    public long level_expr_ = 0L;
    public sbyte quality_ = 0;
    public long gradation_expr_ = 0L;
    /// <summary>
    /// atk_, def_ and hp_ are IDs 15, 16 and 17, all 32-bit integers.
    /// </summary>
    public int atk_ = 0;
    public int def_ = 0;
    public int hp_ = 0;
    /// <summary>
    /// Sent under ID 30 rather than 18. IDs only need to be unique within this struct, but Read and
    /// Write must both keep using 30.
    /// </summary>
    public int fabric_ = 0;

    public ServantItemData()
    {
    }

    /// <summary>
    /// Binds to Clone(ServantItemData), so every map and the talents object are copied rather than
    /// shared.
    /// </summary>
    public ServantItemData(ServantItemData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Scalars are copied by value, and the four maps are rebuilt with fresh entry objects made
    /// through each type's Clone. talents_ is cloned into the object this instance already holds,
    /// so its identity is kept while its contents come from src.
    /// </summary>
    public void Clone(ServantItemData src)
    {
        guid_ = src.guid_;
        class_id_ = src.class_id_;
        status_ = src.status_;
        learned_skills_ = new Map<int, LearnedSkill>(0);
        Map<int, LearnedSkill>.Enumerator __pos_10 = src.learned_skills_.GetEnumerator();
        while(__pos_10.MoveNext())
        {
            LearnedSkill __value_10;
            __value_10 = new LearnedSkill();
            __value_10.Clone(__pos_10.Current.Value);
            learned_skills_[__pos_10.Current.Key] = __value_10;
        }
        fate_relation_ = new Map<short, FateRelationData>(0);
        Map<short, FateRelationData>.Enumerator __pos_11 = src.fate_relation_.GetEnumerator();
        while(__pos_11.MoveNext())
        {
            FateRelationData __value_11;
            __value_11 = new FateRelationData();
            __value_11.Clone(__pos_11.Current.Value);
            fate_relation_[__pos_11.Current.Key] = __value_11;
        }
        equips_ = new Map<sbyte, ItemDataBase>(0);
        Map<sbyte, ItemDataBase>.Enumerator __pos_12 = src.equips_.GetEnumerator();
        while(__pos_12.MoveNext())
        {
            ItemDataBase __value_12;
            __value_12 = new ItemDataBase();
            __value_12.Clone(__pos_12.Current.Value);
            equips_[__pos_12.Current.Key] = __value_12;
        }
        grade_ = src.grade_;
        level_ = src.level_;
        // Calls ServantTalentData.Clone on the existing talents_. That method builds new maps
        // inside it rather than sharing src's maps.
        talents_.Clone(src.talents_);
        train_record_ = new Map<sbyte, TrainRecord>(0);
        Map<sbyte, TrainRecord>.Enumerator __pos_13 = src.train_record_.GetEnumerator();
        while(__pos_13.MoveNext())
        {
            TrainRecord __value_13;
            __value_13 = new TrainRecord();
            __value_13.Clone(__pos_13.Current.Value);
            train_record_[__pos_13.Current.Key] = __value_13;
        }
        gradation_ = src.gradation_;
        level_expr_ = src.level_expr_;
        quality_ = src.quality_;
        gradation_expr_ = src.gradation_expr_;
        atk_ = src.atk_;
        def_ = src.def_;
        hp_ = src.hp_;
        fabric_ = src.fabric_;
    }

    /// <summary>
    /// Knows IDs 1 to 17 and 30. Each map that arrives replaces the old one, talents_ is filled in
    /// place, and any field the stream lacks keeps its previous value.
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
                    if (field.Type == TType.I64) {
                        guid_ = iprot.ReadI64();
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
                    if (field.Type == TType.Byte) {
                        status_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Map) {
                        learned_skills_ = new Map<int, LearnedSkill>(0);
                        TMap _map_14 = iprot.ReadMapBegin();
                        // The loop reads exactly the announced count of i32 keys, each followed by
                        // a LearnedSkill struct. A zero count gives an empty map.
                        learned_skills_.Reset(_map_14.Count);
                        for(int _i_14 = 0; _i_14 < _map_14.Count; _i_14++)
                        {
                            int _key_14;
                            LearnedSkill _val_14;
                            _key_14 = iprot.ReadI32();
                            _val_14 = new LearnedSkill();
                            _val_14.Read(iprot);
                            learned_skills_[_key_14] = _val_14;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Map) {
                        fate_relation_ = new Map<short, FateRelationData>(0);
                        TMap _map_15 = iprot.ReadMapBegin();
                        fate_relation_.Reset(_map_15.Count);
                        for(int _i_15 = 0; _i_15 < _map_15.Count; _i_15++)
                        {
                            short _key_15;
                            FateRelationData _val_15;
                            // Fate keys are read as 16-bit integers, matching the I16 key type
                            // that Write declares for ID 5.
                            _key_15 = iprot.ReadI16();
                            _val_15 = new FateRelationData();
                            _val_15.Read(iprot);
                            fate_relation_[_key_15] = _val_15;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Map) {
                        equips_ = new Map<sbyte, ItemDataBase>(0);
                        TMap _map_16 = iprot.ReadMapBegin();
                        equips_.Reset(_map_16.Count);
                        for(int _i_16 = 0; _i_16 < _map_16.Count; _i_16++)
                        {
                            sbyte _key_16;
                            ItemDataBase _val_16;
                            _key_16 = iprot.ReadByte();
                            _val_16 = new ItemDataBase();
                            _val_16.Read(iprot);
                            equips_[_key_16] = _val_16;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I16) {
                        grade_ = iprot.ReadI16();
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
                    if (field.Type == TType.Struct) {
                        // Reads into the existing talents_ object. ServantTalentData.Read replaces
                        // only the maps present in the incoming struct, so a talent map missing
                        // from the stream keeps its previous entries.
                        talents_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.Map) {
                        train_record_ = new Map<sbyte, TrainRecord>(0);
                        TMap _map_17 = iprot.ReadMapBegin();
                        train_record_.Reset(_map_17.Count);
                        for(int _i_17 = 0; _i_17 < _map_17.Count; _i_17++)
                        {
                            sbyte _key_17;
                            TrainRecord _val_17;
                            _key_17 = iprot.ReadByte();
                            _val_17 = new TrainRecord();
                            _val_17.Read(iprot);
                            train_record_[_key_17] = _val_17;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.Byte) {
                        gradation_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.I64) {
                        level_expr_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 13:
                    if (field.Type == TType.Byte) {
                        quality_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 14:
                    if (field.Type == TType.I64) {
                        gradation_expr_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 15:
                    if (field.Type == TType.I32) {
                        atk_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 16:
                    if (field.Type == TType.I32) {
                        def_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 17:
                    if (field.Type == TType.I32) {
                        hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // ID 30 is matched here; the numbers between 17 and 30 fall into default and are
                // skipped if they ever appear.
                case 30:
                    if (field.Type == TType.I32) {
                        fabric_ = iprot.ReadI32();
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
    /// Writes IDs in ascending order with 30 last. The four maps and talents_ are written only when
    /// non-null, and every scalar is always written.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantItemData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "guid_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(guid_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "status_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(status_);
        oprot.WriteFieldEnd();
        if (learned_skills_ != null) {
            field.Name = "learned_skills_";
            field.Type = TType.Map;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            // The header declares I32 keys, Struct values and the count, which must equal the
            // number of entries the loop below writes.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
            Map<int, LearnedSkill>.Enumerator __pos_18 = learned_skills_.GetEnumerator();
            while(__pos_18.MoveNext())
            {
                oprot.WriteI32(__pos_18.Current.Key);
                __pos_18.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (fate_relation_ != null) {
            field.Name = "fate_relation_";
            field.Type = TType.Map;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, fate_relation_.Count));
            Map<short, FateRelationData>.Enumerator __pos_19 = fate_relation_.GetEnumerator();
            while(__pos_19.MoveNext())
            {
                oprot.WriteI16(__pos_19.Current.Key);
                __pos_19.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (equips_ != null) {
            field.Name = "equips_";
            field.Type = TType.Map;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, equips_.Count));
            Map<sbyte, ItemDataBase>.Enumerator __pos_20 = equips_.GetEnumerator();
            while(__pos_20.MoveNext())
            {
                oprot.WriteByte(__pos_20.Current.Key);
                __pos_20.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "grade_";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(grade_);
        oprot.WriteFieldEnd();
        field.Name = "level_";
        field.Type = TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        // A null talents_ leaves out ID 9 entirely. A reader filling a fresh object then keeps its
        // initializer's empty ServantTalentData.
        if (talents_ != null) {
            field.Name = "talents_";
            field.Type = TType.Struct;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            // The nested Write emits its own struct framing and stop marker inside the field,
            // which is what the reader's Struct check for ID 9 expects.
            talents_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (train_record_ != null) {
            field.Name = "train_record_";
            field.Type = TType.Map;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, train_record_.Count));
            Map<sbyte, TrainRecord>.Enumerator __pos_21 = train_record_.GetEnumerator();
            while(__pos_21.MoveNext())
            {
                oprot.WriteByte(__pos_21.Current.Key);
                __pos_21.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "gradation_";
        field.Type = TType.Byte;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(gradation_);
        oprot.WriteFieldEnd();
        field.Name = "level_expr_";
        field.Type = TType.I64;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(level_expr_);
        oprot.WriteFieldEnd();
        field.Name = "quality_";
        field.Type = TType.Byte;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(quality_);
        oprot.WriteFieldEnd();
        field.Name = "gradation_expr_";
        field.Type = TType.I64;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(gradation_expr_);
        oprot.WriteFieldEnd();
        field.Name = "atk_";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(atk_);
        oprot.WriteFieldEnd();
        field.Name = "def_";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(def_);
        oprot.WriteFieldEnd();
        field.Name = "hp_";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_);
        oprot.WriteFieldEnd();
        field.Name = "fabric_";
        field.Type = TType.I32;
        // Uses ID 30 to match the case Read checks for fabric_.
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(fabric_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// What a player of a PvP fight gets at its end: its name and points.
/// </summary>
public class PvpPlayerRewardInfo : TBase
{
    /// <summary>
    /// ID 1, a 64-bit integer. pvp_point_ is ID 3 as a 32-bit integer.
    /// </summary>
    public long player_id_ = 0L;
    /// <summary>
    /// ID 2, a string. Write leaves it out when it is null, and Read then keeps whatever the object
    /// already held.
    /// </summary>
    public string name_ = "";
    public int pvp_point_ = 0;

    public PvpPlayerRewardInfo()
    {
    }

    /// <summary>
    /// Binds to Clone(PvpPlayerRewardInfo), which copies all three fields.
    /// </summary>
    public PvpPlayerRewardInfo(PvpPlayerRewardInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Strings are immutable in C#, so sharing the name_ reference still gives an independent copy
    /// in practice.
    /// </summary>
    public void Clone(PvpPlayerRewardInfo src)
    {
        player_id_ = src.player_id_;
        name_ = src.name_;
        pvp_point_ = src.pvp_point_;
    }

    /// <summary>
    /// Reads one struct. A name that arrives with any type other than String is skipped and keeps
    /// its previous value.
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
                    if (field.Type == TType.I64) {
                        player_id_ = iprot.ReadI64();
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
                    if (field.Type == TType.I32) {
                        pvp_point_ = iprot.ReadI32();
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
    /// The two numbers are always written. The name is written only when non-null, between them in
    /// ID order.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PvpPlayerRewardInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "pvp_point_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(pvp_point_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 公告: a notice's title and text, as the server sends them, and the event it runs when followed.
/// </summary>
public class Announcement : TBase
{
    /// <summary>
    /// ID 1, a string. text_ is ID 2, and both are left out by Write when null.
    /// </summary>
    public string title_ = "";
    public string text_ = "";
    /// <summary>
    /// ID 3, a nested struct created by the initializer. Read and Clone fill this existing object
    /// rather than replacing it.
    /// </summary>
    public NoticeJumpEvent jump_event_ = new NoticeJumpEvent();

    public Announcement()
    {
    }

    /// <summary>
    /// Binds to Clone(Announcement), which copies both strings and fills the existing jump_event_.
    /// </summary>
    public Announcement(Announcement src)
    {
        Clone(src);
    }

    /// <summary>
    /// title_ and text_ share immutable strings. jump_event_ is filled in place through
    /// NoticeJumpEvent.Clone, so this object keeps the same jump_event_ instance.
    /// </summary>
    public void Clone(Announcement src)
    {
        title_ = src.title_;
        text_ = src.text_;
        jump_event_.Clone(src.jump_event_);
    }

    /// <summary>
    /// Reads one struct. Both strings and the nested jump event may be absent, and each then keeps
    /// its previous value.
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
                    if (field.Type == TType.String) {
                        title_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        text_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Struct) {
                        // Parses into the jump_event_ already held, so the instance stays the same
                        // and only what NoticeJumpEvent.Read sets is changed.
                        jump_event_.Read(iprot);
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
    /// Each of the three fields is written only when non-null, in ID order, followed by the stop
    /// marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("Announcement");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (title_ != null) {
            field.Name = "title_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(title_);
            oprot.WriteFieldEnd();
        }
        if (text_ != null) {
            field.Name = "text_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(text_);
            oprot.WriteFieldEnd();
        }
        // A null jump_event_ leaves out ID 3. A reader filling a fresh object then keeps its
        // initializer's NoticeJumpEvent.
        if (jump_event_ != null) {
            field.Name = "jump_event_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            jump_event_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
