/*
 * Holds the hegemony configuration as nested records and moves them through Thrift protocols.
 * HegemonyCfg at the top keeps a map of building records, a base camp record and a misc record;
 * the base camp maps byte keys to condition records, the misc record maps keys to item class ids
 * and score segments, and a servant placement carries a list of NPC placements. Every class offers
 * a copy constructor backed by Clone, which rebuilds maps and lists with new element objects, plus
 * Read and Write that walk fields by numeric ID. Read and Write must agree on each field's ID and
 * wire type, because Read skips any field whose ID or type it does not expect.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;
using GameData;

/// <summary>
/// Where a hegemony building or its guard NPC stands: batch, camp, place and direction.
/// </summary>
public class HegemonyNpcGenCfgData : TBase
{
    /// <summary>
    /// Thrift field 1, I32. Stays at its current value if a stream lacks the field or sends it with
    /// another wire type.
    /// </summary>
    public int batch_id_ = 0;
    /// <summary>
    /// Field 2, sent as a single byte, so values range from -128 to 127.
    /// </summary>
    public sbyte camp_ = 0;
    /// <summary>
    /// Field 3. Created up front because Read and Clone both fill this existing instance in place
    /// rather than assigning a new one, so it must not be set to null before either runs.
    /// </summary>
    public Coodinate2D pos_ = new Coodinate2D();
    /// <summary>
    /// Field 4, I16, so values range from -32768 to 32767.
    /// </summary>
    public short direction_ = 0;

    /// <summary>
    /// Leaves every field at its initializer, the state Read and Clone expect to fill.
    /// </summary>
    public HegemonyNpcGenCfgData()
    {
    }

    /// <summary>
    /// Starts from the defaults above, then Clone overwrites all four fields from src, which must
    /// not be null.
    /// </summary>
    public HegemonyNpcGenCfgData(HegemonyNpcGenCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies src into this existing object. Batch, camp and direction are value copies; the
    /// position goes through pos_.Clone into the object this instance already owns, so pos_ keeps
    /// its reference identity. A null src throws NullReferenceException on the first field access.
    /// </summary>
    public void Clone(HegemonyNpcGenCfgData src)
    {
        batch_id_ = src.batch_id_;
        camp_ = src.camp_;
        pos_.Clone(src.pos_);
        direction_ = src.direction_;
    }

    /// <summary>
    /// Reads one struct from iprot field by field until the Stop marker. Each known ID is accepted
    /// only with its expected wire type; a known ID with another type, or any unknown ID, is
    /// consumed with TProtocolUtil.Skip so the stream stays aligned. Fields absent from the stream
    /// keep whatever value they held before the call, so reusing an instance can carry old values.
    /// Example: a stream sending field 2 as I32 has it skipped, and camp_ keeps its earlier value.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // The Stop marker ends the loop; ReadStructEnd below still runs to close the struct.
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
                    if (field.Type == TType.Struct) {
                        // Reads into the existing pos_ object rather than a new one.
                        pos_.Read(iprot);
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
                // Unknown IDs, such as fields from a writer with more fields, are consumed and
                // dropped.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes IDs 1 to 4 to match Read. Batch, camp and direction are value types and are always
    /// written, even when 0. One field descriptor is reused, its name, type and ID reset before
    /// each WriteFieldBegin.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyNpcGenCfgData");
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
        // Only pos_ among these fields is a reference type, so it alone is guarded; when null the
        // field is left out and a reader keeps its own position value.
        if (pos_ != null) {
            field.Name = "pos_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "direction_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(direction_);
        oprot.WriteFieldEnd();
        // The Stop marker is what ends the reader's loop; without it Read would take the following
        // bytes as more fields.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Where a defending servant of a hegemony building stands, and the NPCs spawned around it.
/// </summary>
public class HegemonyServantGenCfgData : TBase
{
    /// <summary>
    /// Fields 1 to 4 share IDs and wire types with HegemonyNpcGenCfgData, so both classes read and
    /// write their common fields the same way.
    /// </summary>
    public int batch_id_ = 0;
    public sbyte camp_ = 0;
    public Coodinate2D pos_ = new Coodinate2D();
    public short direction_ = 0;
    /// <summary>
    /// Field 5. Read and Clone replace this list with a new one, so anyone holding the old list
    /// reference does not see the new entries.
    /// </summary>
    public List<HegemonyNpcGenCfgData> npcs_gen_ = new List<HegemonyNpcGenCfgData>();

    public HegemonyServantGenCfgData()
    {
    }

    public HegemonyServantGenCfgData(HegemonyServantGenCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: scalars and the position as in HegemonyNpcGenCfgData, then a new list with a new
    /// HegemonyNpcGenCfgData per source element, so editing a copied NPC never touches src. Every
    /// source element must be non-null, since Clone reads its fields.
    /// </summary>
    public void Clone(HegemonyServantGenCfgData src)
    {
        batch_id_ = src.batch_id_;
        camp_ = src.camp_;
        pos_.Clone(src.pos_);
        direction_ = src.direction_;
        // A fresh list instead of clearing the old one, so a list shared with another owner is
        // left as it was.
        npcs_gen_ = new List<HegemonyNpcGenCfgData>();
        for(int __idx_1 = 0; __idx_1 < src.npcs_gen_.Count; __idx_1++)
        {
            HegemonyNpcGenCfgData __elem_1;
            __elem_1 = new HegemonyNpcGenCfgData();
            __elem_1.Clone(src.npcs_gen_[__idx_1]);
            npcs_gen_.Add(__elem_1);
        }
    }

    /// <summary>
    /// Same field loop as HegemonyNpcGenCfgData.Read, plus the NPC list at ID 5; fields not present
    /// keep their prior values.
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
                    if (field.Type == TType.Struct) {
                        pos_.Read(iprot);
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
                case 5:
                    if (field.Type == TType.List) {
                        // Replaces the list before filling it, so earlier entries are dropped
                        // rather than appended to. Example: a header with Count 2 leads to two
                        // nested structs read in order and two new entries; Count 0 gives an empty
                        // list.
                        npcs_gen_ = new List<HegemonyNpcGenCfgData>();
                        // The element type in the header is not checked; each element is read as a
                        // struct.
                        TList _list_2 = iprot.ReadListBegin();
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            HegemonyNpcGenCfgData _elem_2;
                            _elem_2 = new HegemonyNpcGenCfgData();
                            _elem_2.Read(iprot);
                            npcs_gen_.Add(_elem_2);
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
    /// Writes IDs 1 to 5 as Read expects. The list goes out only when non-null, with a header
    /// naming Struct elements and the current Count, then each element writing its own fields and
    /// Stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyServantGenCfgData");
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
        if (pos_ != null) {
            field.Name = "pos_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "direction_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(direction_);
        oprot.WriteFieldEnd();
        // A null list is omitted, while an empty list is written with count 0; reading either back
        // into a new instance yields an empty list.
        if (npcs_gen_ != null) {
            field.Name = "npcs_gen_";
            field.Type = TType.List;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            // The count goes out before the elements, so the list must not change while Write
            // runs, and every element must be non-null or the call throws.
            oprot.WriteListBegin(new TList(TType.Struct, npcs_gen_.Count));
            for(int __idx_3 = 0; __idx_3 < npcs_gen_.Count; __idx_3++)
            {
                npcs_gen_[__idx_3].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One level of a hegemony building: its attributes, production per hour and limits, and the
/// servant bonuses it gives, each by type; what the next level costs by HegemonyLevelExpendType.
/// </summary>
public class BuildProduceData : TBase
{
    /// <summary>
    /// Field 1. All five maps here use a one-byte type code as key and a 32-bit value, and are
    /// numbered 1 to 5 in declaration order.
    /// </summary>
    public Map<sbyte, int> build_attr_ = new Map<sbyte, int>(0);
    public Map<sbyte, int> produce_unit_ = new Map<sbyte, int>(0);
    public Map<sbyte, int> produce_limit_ = new Map<sbyte, int>(0);
    public Map<sbyte, int> servant_adv_attr_ = new Map<sbyte, int>(0);
    public Map<sbyte, int> level_up_expend_ = new Map<sbyte, int>(0);

    public BuildProduceData()
    {
    }

    public BuildProduceData(BuildProduceData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds each of the five maps as a new Map and copies every key and value; the values are
    /// ints, so the copy shares nothing with src afterward.
    /// </summary>
    public void Clone(BuildProduceData src)
    {
        build_attr_ = new Map<sbyte, int>(0);
        // Walks src's entries through an enumerator held in a local; src's map must not change
        // during the walk.
        Map<sbyte, int>.Enumerator __pos_4 = src.build_attr_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            int __value_4;
            __value_4 = __pos_4.Current.Value;
            build_attr_[__pos_4.Current.Key] = __value_4;
        }
        produce_unit_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_5 = src.produce_unit_.GetEnumerator();
        while(__pos_5.MoveNext())
        {
            int __value_5;
            __value_5 = __pos_5.Current.Value;
            produce_unit_[__pos_5.Current.Key] = __value_5;
        }
        produce_limit_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_6 = src.produce_limit_.GetEnumerator();
        while(__pos_6.MoveNext())
        {
            int __value_6;
            __value_6 = __pos_6.Current.Value;
            produce_limit_[__pos_6.Current.Key] = __value_6;
        }
        servant_adv_attr_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_7 = src.servant_adv_attr_.GetEnumerator();
        while(__pos_7.MoveNext())
        {
            int __value_7;
            __value_7 = __pos_7.Current.Value;
            servant_adv_attr_[__pos_7.Current.Key] = __value_7;
        }
        level_up_expend_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_8 = src.level_up_expend_.GetEnumerator();
        while(__pos_8.MoveNext())
        {
            int __value_8;
            __value_8 = __pos_8.Current.Value;
            level_up_expend_[__pos_8.Current.Key] = __value_8;
        }
    }

    /// <summary>
    /// Each of IDs 1 to 5 expects a Map; when one arrives, the matching field gets a new map, Reset
    /// with the header count, and is filled with byte keys and I32 values. The key and value types
    /// in the header are not checked. A map absent from the stream keeps its previous contents.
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
                    if (field.Type == TType.Map) {
                        build_attr_ = new Map<sbyte, int>(0);
                        TMap _map_9 = iprot.ReadMapBegin();
                        // Reset receives the header count before any entry is read.
                        build_attr_.Reset(_map_9.Count);
                        for(int _i_9 = 0; _i_9 < _map_9.Count; _i_9++)
                        {
                            sbyte _key_9;
                            int _val_9;
                            // Key before value, the same order Write uses; swapping either side
                            // alone would misalign the stream.
                            _key_9 = iprot.ReadByte();
                            _val_9 = iprot.ReadI32();
                            build_attr_[_key_9] = _val_9;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        produce_unit_ = new Map<sbyte, int>(0);
                        TMap _map_10 = iprot.ReadMapBegin();
                        produce_unit_.Reset(_map_10.Count);
                        for(int _i_10 = 0; _i_10 < _map_10.Count; _i_10++)
                        {
                            sbyte _key_10;
                            int _val_10;
                            _key_10 = iprot.ReadByte();
                            _val_10 = iprot.ReadI32();
                            produce_unit_[_key_10] = _val_10;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Map) {
                        produce_limit_ = new Map<sbyte, int>(0);
                        TMap _map_11 = iprot.ReadMapBegin();
                        produce_limit_.Reset(_map_11.Count);
                        for(int _i_11 = 0; _i_11 < _map_11.Count; _i_11++)
                        {
                            sbyte _key_11;
                            int _val_11;
                            _key_11 = iprot.ReadByte();
                            _val_11 = iprot.ReadI32();
                            produce_limit_[_key_11] = _val_11;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Map) {
                        servant_adv_attr_ = new Map<sbyte, int>(0);
                        TMap _map_12 = iprot.ReadMapBegin();
                        servant_adv_attr_.Reset(_map_12.Count);
                        for(int _i_12 = 0; _i_12 < _map_12.Count; _i_12++)
                        {
                            sbyte _key_12;
                            int _val_12;
                            _key_12 = iprot.ReadByte();
                            _val_12 = iprot.ReadI32();
                            servant_adv_attr_[_key_12] = _val_12;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Map) {
                        level_up_expend_ = new Map<sbyte, int>(0);
                        TMap _map_13 = iprot.ReadMapBegin();
                        level_up_expend_.Reset(_map_13.Count);
                        for(int _i_13 = 0; _i_13 < _map_13.Count; _i_13++)
                        {
                            sbyte _key_13;
                            int _val_13;
                            _key_13 = iprot.ReadByte();
                            _val_13 = iprot.ReadI32();
                            level_up_expend_[_key_13] = _val_13;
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
    /// Writes each non-null map as a Map field with a Byte/I32 header and its current count, then
    /// key and value per entry. A null map is left out and an empty one goes out with count 0; read
    /// into a new instance, both come back as an empty map.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("BuildProduceData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (build_attr_ != null) {
            field.Name = "build_attr_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The count is taken here, before enumeration, so the map must stay unchanged until
            // its entries are written.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, build_attr_.Count));
            Map<sbyte, int>.Enumerator __pos_14 = build_attr_.GetEnumerator();
            while(__pos_14.MoveNext())
            {
                oprot.WriteByte(__pos_14.Current.Key);
                oprot.WriteI32(__pos_14.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (produce_unit_ != null) {
            field.Name = "produce_unit_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, produce_unit_.Count));
            Map<sbyte, int>.Enumerator __pos_15 = produce_unit_.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteByte(__pos_15.Current.Key);
                oprot.WriteI32(__pos_15.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (produce_limit_ != null) {
            field.Name = "produce_limit_";
            field.Type = TType.Map;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, produce_limit_.Count));
            Map<sbyte, int>.Enumerator __pos_16 = produce_limit_.GetEnumerator();
            while(__pos_16.MoveNext())
            {
                oprot.WriteByte(__pos_16.Current.Key);
                oprot.WriteI32(__pos_16.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (servant_adv_attr_ != null) {
            field.Name = "servant_adv_attr_";
            field.Type = TType.Map;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, servant_adv_attr_.Count));
            Map<sbyte, int>.Enumerator __pos_17 = servant_adv_attr_.GetEnumerator();
            while(__pos_17.MoveNext())
            {
                oprot.WriteByte(__pos_17.Current.Key);
                oprot.WriteI32(__pos_17.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (level_up_expend_ != null) {
            field.Name = "level_up_expend_";
            field.Type = TType.Map;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, level_up_expend_.Count));
            Map<sbyte, int>.Enumerator __pos_18 = level_up_expend_.GetEnumerator();
            while(__pos_18.MoveNext())
            {
                oprot.WriteByte(__pos_18.Current.Key);
                oprot.WriteI32(__pos_18.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A condition of the hegemony table: the condition script and the text shown while unmet.
/// </summary>
public class TrainingConditionCfgData : TBase
{
    /// <summary>
    /// Field 1, string.
    /// </summary>
    public string condition_str_ = "";
    /// <summary>
    /// Field 2, string.
    /// </summary>
    public string condition_desc_ = "";

    public TrainingConditionCfgData()
    {
    }

    public TrainingConditionCfgData(TrainingConditionCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Strings are immutable, so copying the references gives a copy that cannot be changed through
    /// src.
    /// </summary>
    public void Clone(TrainingConditionCfgData src)
    {
        condition_str_ = src.condition_str_;
        condition_desc_ = src.condition_desc_;
    }

    /// <summary>
    /// Reads IDs 1 and 2 as strings; any other ID, or either ID with another type, is skipped, and
    /// a missing one keeps its prior value.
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
                        condition_str_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        condition_desc_ = iprot.ReadString();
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
    /// A null string is omitted rather than written; read back into a new instance it comes out as
    /// the initializer's value.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TrainingConditionCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (condition_str_ != null) {
            field.Name = "condition_str_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(condition_str_);
            oprot.WriteFieldEnd();
        }
        if (condition_desc_ != null) {
            field.Name = "condition_desc_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(condition_desc_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The base camp's training conditions by key.
/// </summary>
public class HegemonyBaseCampCfgData : TBase
{
    /// <summary>
    /// Field 1, a one-byte key to a condition record.
    /// </summary>
    public Map<sbyte, TrainingConditionCfgData> data_ = new Map<sbyte, TrainingConditionCfgData>(0);

    public HegemonyBaseCampCfgData()
    {
    }

    public HegemonyBaseCampCfgData(HegemonyBaseCampCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Builds a new map holding a new TrainingConditionCfgData cloned from each source value;
    /// source values must be non-null.
    /// </summary>
    public void Clone(HegemonyBaseCampCfgData src)
    {
        data_ = new Map<sbyte, TrainingConditionCfgData>(0);
        Map<sbyte, TrainingConditionCfgData>.Enumerator __pos_19 = src.data_.GetEnumerator();
        while(__pos_19.MoveNext())
        {
            TrainingConditionCfgData __value_19;
            __value_19 = new TrainingConditionCfgData();
            __value_19.Clone(__pos_19.Current.Value);
            data_[__pos_19.Current.Key] = __value_19;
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
                        // Replaces data_ only when the field is present; each value is a nested
                        // struct read by a fresh TrainingConditionCfgData right after its key.
                        data_ = new Map<sbyte, TrainingConditionCfgData>(0);
                        TMap _map_20 = iprot.ReadMapBegin();
                        data_.Reset(_map_20.Count);
                        for(int _i_20 = 0; _i_20 < _map_20.Count; _i_20++)
                        {
                            sbyte _key_20;
                            TrainingConditionCfgData _val_20;
                            _key_20 = iprot.ReadByte();
                            _val_20 = new TrainingConditionCfgData();
                            _val_20.Read(iprot);
                            data_[_key_20] = _val_20;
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
    /// Writes the map with Byte keys and Struct values, each value writing its own fields and Stop
    /// marker; a null value would throw there.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyBaseCampCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, data_.Count));
            Map<sbyte, TrainingConditionCfgData>.Enumerator __pos_21 = data_.GetEnumerator();
            while(__pos_21.MoveNext())
            {
                oprot.WriteByte(__pos_21.Current.Key);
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
/// The item classes each building produces, and the rewards by score segment.
/// </summary>
public class HegemonyMiscCfgData : TBase
{
    /// <summary>
    /// Field 1, a one-byte key to an I32 value.
    /// </summary>
    public Map<sbyte, int> produce_item_class_id_ = new Map<sbyte, int>(0);
    /// <summary>
    /// Field 2, keyed by I16 (range -32768 to 32767), unlike the other maps in this file, which all
    /// use one-byte keys.
    /// </summary>
    public Map<short, HegemonyScoreSegment> hegemony_score_segment = new Map<short, HegemonyScoreSegment>(0);

    public HegemonyMiscCfgData()
    {
    }

    public HegemonyMiscCfgData(HegemonyMiscCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the int map by value and the segment map by creating a new HegemonyScoreSegment per
    /// entry and calling its Clone, so no segment object is shared with src.
    /// </summary>
    public void Clone(HegemonyMiscCfgData src)
    {
        produce_item_class_id_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_22 = src.produce_item_class_id_.GetEnumerator();
        while(__pos_22.MoveNext())
        {
            int __value_22;
            __value_22 = __pos_22.Current.Value;
            produce_item_class_id_[__pos_22.Current.Key] = __value_22;
        }
        hegemony_score_segment = new Map<short, HegemonyScoreSegment>(0);
        Map<short, HegemonyScoreSegment>.Enumerator __pos_23 = src.hegemony_score_segment.GetEnumerator();
        while(__pos_23.MoveNext())
        {
            HegemonyScoreSegment __value_23;
            __value_23 = new HegemonyScoreSegment();
            __value_23.Clone(__pos_23.Current.Value);
            hegemony_score_segment[__pos_23.Current.Key] = __value_23;
        }
    }

    /// <summary>
    /// ID 1 is read with byte keys and I32 values, ID 2 with I16 keys and nested structs; each map
    /// is replaced only when its field is present.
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
                    if (field.Type == TType.Map) {
                        produce_item_class_id_ = new Map<sbyte, int>(0);
                        TMap _map_24 = iprot.ReadMapBegin();
                        produce_item_class_id_.Reset(_map_24.Count);
                        for(int _i_24 = 0; _i_24 < _map_24.Count; _i_24++)
                        {
                            sbyte _key_24;
                            int _val_24;
                            _key_24 = iprot.ReadByte();
                            _val_24 = iprot.ReadI32();
                            produce_item_class_id_[_key_24] = _val_24;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        hegemony_score_segment = new Map<short, HegemonyScoreSegment>(0);
                        TMap _map_25 = iprot.ReadMapBegin();
                        hegemony_score_segment.Reset(_map_25.Count);
                        for(int _i_25 = 0; _i_25 < _map_25.Count; _i_25++)
                        {
                            short _key_25;
                            HegemonyScoreSegment _val_25;
                            // ReadI16 here mirrors WriteI16 in Write; changing the key width on
                            // one side alone would misalign the stream.
                            _key_25 = iprot.ReadI16();
                            _val_25 = new HegemonyScoreSegment();
                            _val_25.Read(iprot);
                            hegemony_score_segment[_key_25] = _val_25;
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
    /// Writes the two maps, each only when non-null, with headers Byte/I32 and I16/Struct and their
    /// current counts.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyMiscCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (produce_item_class_id_ != null) {
            field.Name = "produce_item_class_id_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, produce_item_class_id_.Count));
            Map<sbyte, int>.Enumerator __pos_26 = produce_item_class_id_.GetEnumerator();
            while(__pos_26.MoveNext())
            {
                oprot.WriteByte(__pos_26.Current.Key);
                oprot.WriteI32(__pos_26.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (hegemony_score_segment != null) {
            field.Name = "hegemony_score_segment";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, hegemony_score_segment.Count));
            Map<short, HegemonyScoreSegment>.Enumerator __pos_27 = hegemony_score_segment.GetEnumerator();
            while(__pos_27.MoveNext())
            {
                oprot.WriteI16(__pos_27.Current.Key);
                __pos_27.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The hegemony table: the buildings by type, the base camp and the misc data.
/// </summary>
public class HegemonyCfg : TBase
{
    /// <summary>
    /// Field 1, building records keyed by a one-byte type.
    /// </summary>
    public Map<sbyte, HegemonyBuildCfgData> build_data_ = new Map<sbyte, HegemonyBuildCfgData>(0);
    /// <summary>
    /// Fields 2 and 3 are created up front; Read and Clone fill these objects in place.
    /// </summary>
    public HegemonyBaseCampCfgData base_camp_ = new HegemonyBaseCampCfgData();
    public HegemonyMiscCfgData misc_data_ = new HegemonyMiscCfgData();

    public HegemonyCfg()
    {
    }

    public HegemonyCfg(HegemonyCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// build_data_ becomes a new map of new records cloned from src; base_camp_ and misc_data_ keep
    /// their object identity and are overwritten through their own Clone, which replaces all their
    /// maps. A caller holding this.base_camp_ therefore sees the copied data afterward.
    /// </summary>
    public void Clone(HegemonyCfg src)
    {
        build_data_ = new Map<sbyte, HegemonyBuildCfgData>(0);
        Map<sbyte, HegemonyBuildCfgData>.Enumerator __pos_28 = src.build_data_.GetEnumerator();
        while(__pos_28.MoveNext())
        {
            HegemonyBuildCfgData __value_28;
            __value_28 = new HegemonyBuildCfgData();
            __value_28.Clone(__pos_28.Current.Value);
            build_data_[__pos_28.Current.Key] = __value_28;
        }
        // Both nested objects must be non-null here, on this instance and on src, or the calls
        // throw.
        base_camp_.Clone(src.base_camp_);
        misc_data_.Clone(src.misc_data_);
    }

    /// <summary>
    /// Top-level reader. A building map at ID 1 replaces build_data_; structs at IDs 2 and 3 are
    /// read into the existing base_camp_ and misc_data_. Because those nested Reads replace only
    /// the maps present in the stream, reading into a reused HegemonyCfg can keep maps from an
    /// earlier load inside base_camp_ or misc_data_.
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
                    if (field.Type == TType.Map) {
                        // A new map per read, so building records from an earlier load are dropped
                        // whenever ID 1 is present.
                        build_data_ = new Map<sbyte, HegemonyBuildCfgData>(0);
                        TMap _map_29 = iprot.ReadMapBegin();
                        build_data_.Reset(_map_29.Count);
                        for(int _i_29 = 0; _i_29 < _map_29.Count; _i_29++)
                        {
                            sbyte _key_29;
                            HegemonyBuildCfgData _val_29;
                            _key_29 = iprot.ReadByte();
                            _val_29 = new HegemonyBuildCfgData();
                            _val_29.Read(iprot);
                            build_data_[_key_29] = _val_29;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Struct) {
                        base_camp_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Struct) {
                        misc_data_.Read(iprot);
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
    /// Writes the building map, then base camp and misc, each only when non-null. IDs 1 to 3 must
    /// stay in step with Read, and each nested record ends with its own Stop marker before the
    /// outer one written last.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (build_data_ != null) {
            field.Name = "build_data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, build_data_.Count));
            Map<sbyte, HegemonyBuildCfgData>.Enumerator __pos_30 = build_data_.GetEnumerator();
            while(__pos_30.MoveNext())
            {
                oprot.WriteByte(__pos_30.Current.Key);
                __pos_30.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (base_camp_ != null) {
            field.Name = "base_camp_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            base_camp_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (misc_data_ != null) {
            field.Name = "misc_data_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            misc_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
