/*
 * Defines the Thrift structs for hegemony data: an opponent with its buildings, each building's
 * guarding servants and stored resources, a battle record, and server-picked NPC spawns grouped by
 * batch. Every type follows one pattern. Clone deep-copies into fresh maps, lists and nested
 * objects. Read loops over tagged fields until the stop marker, fills known ids of the right wire
 * type and skips the rest. Write emits the same ids and leaves out only null strings and
 * containers. Nested values go through their own type's methods, so HegemonyFullData reaches
 * ServantGuardData through HegemonyBuildData.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A hegemony opponent as the server sends it: the owner (player_id_ -1 for an AI one), its AI type and team fight point, and its buildings.
/// </summary>
public class HegemonyFullData : TBase
{
    /// <summary>
    /// Field id 1 as a 64-bit integer; the name, AI type and fight point follow as ids 2 to 4.
    /// </summary>
    public long player_id_ = 0L;
    public string player_name_ = "";
    public int ai_type_ = 0;
    public int team_fight_point_ = 0;
    /// <summary>
    /// Keyed by a signed byte on the wire; each value is a full HegemonyBuildData struct. Field id
    /// 5.
    /// </summary>
    public Map<sbyte, HegemonyBuildData> builds_ = new Map<sbyte, HegemonyBuildData>(0);

    public HegemonyFullData()
    {
    }

    public HegemonyFullData(HegemonyFullData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Scalars and the name are copied directly; strings can't change, so sharing the name is
    /// harmless. builds_ gets a fresh Map with each building cloned on its own, so src.builds_ must
    /// not be null.
    /// </summary>
    public void Clone(HegemonyFullData src)
    {
        player_id_ = src.player_id_;
        player_name_ = src.player_name_;
        ai_type_ = src.ai_type_;
        team_fight_point_ = src.team_fight_point_;
        builds_ = new Map<sbyte, HegemonyBuildData>(0);
        // Walks the source map with its enumerator and clones each value before storing it under
        // the same key.
        Map<sbyte, HegemonyBuildData>.Enumerator __pos_1 = src.builds_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            HegemonyBuildData __value_1;
            __value_1 = new HegemonyBuildData();
            __value_1.Clone(__pos_1.Current.Value);
            builds_[__pos_1.Current.Key] = __value_1;
        }
    }

    /// <summary>
    /// A field that never arrives keeps its current value, so reading into a reused object can mix
    /// new and old data; a map that does arrive replaces the old one whole.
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
                    // A field 1 sent as anything other than I64 is skipped, which leaves
                    // player_id_ as it was.
                    if (field.Type == TType.I64) {
                        player_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // A string that arrives replaces the name; if the writer left the name out,
                    // the current one stays.
                    if (field.Type == TType.String) {
                        player_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        ai_type_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        team_fight_point_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    // The map is rebuilt from scratch, and Reset receives the entry count from the
                    // map header before any entry is added.
                    if (field.Type == TType.Map) {
                        builds_ = new Map<sbyte, HegemonyBuildData>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        builds_.Reset(_map_2.Count);
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            sbyte _key_2;
                            HegemonyBuildData _val_2;
                            // Each entry is a byte key followed at once by a nested struct, which
                            // HegemonyBuildData.Read consumes down to its own stop marker.
                            _key_2 = iprot.ReadByte();
                            _val_2 = new HegemonyBuildData();
                            _val_2.Read(iprot);
                            builds_[_key_2] = _val_2;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown ids are skipped whole, so a stream with extra fields still parses.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Numbers are written every time, defaults included. Only a null name or a null builds_ is
    /// left out, and a reader then keeps its own value for that field.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyFullData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        if (player_name_ != null) {
            field.Name = "player_name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(player_name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "ai_type_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_type_);
        oprot.WriteFieldEnd();
        field.Name = "team_fight_point_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(team_fight_point_);
        oprot.WriteFieldEnd();
        if (builds_ != null) {
            field.Name = "builds_";
            field.Type = TType.Map;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            // The header fixes key type Byte, value type Struct and the count, so exactly
            // builds_.Count key/value pairs must follow.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, builds_.Count));
            Map<sbyte, HegemonyBuildData>.Enumerator __pos_3 = builds_.GetEnumerator();
            while(__pos_3.MoveNext())
            {
                // Key first, then the value struct, the order Read expects for each entry.
                oprot.WriteByte(__pos_3.Current.Key);
                __pos_3.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        // The stop marker ends the reader's field loop; without it Read would keep taking bytes
        // past this struct as more fields.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One hegemony building: its level, its defending servants by slot (0 the general, 1 the deputy), the last gain time and the resources stored by type.
/// </summary>
public class HegemonyBuildData : TBase
{
    public short level_ = 0;
    /// <summary>
    /// Slot byte to guard struct; field id 2. The level, id 1, travels as a 16-bit integer.
    /// </summary>
    public Map<sbyte, ServantGuardData> defend_servants_ = new Map<sbyte, ServantGuardData>(0);
    public long last_gain_time_ = 0L;
    /// <summary>
    /// Resource type byte to an int amount; field id 4, the only map in this struct with plain
    /// integer values. last_gain_time_ above is field 3 as a 64-bit integer.
    /// </summary>
    public Map<sbyte, int> resources_warehouse_ = new Map<sbyte, int>(0);

    public HegemonyBuildData()
    {
    }

    public HegemonyBuildData(HegemonyBuildData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies in field order. defend_servants_ gets a new Map holding a clone of each guard, and
    /// resources_warehouse_ a new Map with the ints copied by value. Both source maps must not be
    /// null.
    /// </summary>
    public void Clone(HegemonyBuildData src)
    {
        level_ = src.level_;
        defend_servants_ = new Map<sbyte, ServantGuardData>(0);
        Map<sbyte, ServantGuardData>.Enumerator __pos_4 = src.defend_servants_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            ServantGuardData __value_4;
            __value_4 = new ServantGuardData();
            __value_4.Clone(__pos_4.Current.Value);
            defend_servants_[__pos_4.Current.Key] = __value_4;
        }
        last_gain_time_ = src.last_gain_time_;
        resources_warehouse_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_5 = src.resources_warehouse_.GetEnumerator();
        while(__pos_5.MoveNext())
        {
            int __value_5;
            // int values copy by value, so no Clone call is needed for this map.
            __value_5 = __pos_5.Current.Value;
            resources_warehouse_[__pos_5.Current.Key] = __value_5;
        }
    }

    /// <summary>
    /// Same walk as the other Read methods: ids 1 to 4 are taken by their expected type, anything
    /// else is skipped, and absent fields are left as they were.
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
                        level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // A guard map that arrives replaces the current one; each guard is read in
                        // place by ServantGuardData.Read, right after its slot byte.
                        defend_servants_ = new Map<sbyte, ServantGuardData>(0);
                        TMap _map_6 = iprot.ReadMapBegin();
                        defend_servants_.Reset(_map_6.Count);
                        for(int _i_6 = 0; _i_6 < _map_6.Count; _i_6++)
                        {
                            sbyte _key_6;
                            ServantGuardData _val_6;
                            _key_6 = iprot.ReadByte();
                            _val_6 = new ServantGuardData();
                            _val_6.Read(iprot);
                            defend_servants_[_key_6] = _val_6;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I64) {
                        last_gain_time_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Map) {
                        resources_warehouse_ = new Map<sbyte, int>(0);
                        // Rebuilt from scratch like the guard map; Reset gets the announced count
                        // first.
                        TMap _map_7 = iprot.ReadMapBegin();
                        resources_warehouse_.Reset(_map_7.Count);
                        for(int _i_7 = 0; _i_7 < _map_7.Count; _i_7++)
                        {
                            sbyte _key_7;
                            int _val_7;
                            // Key and value are both plain numbers, a byte then a 32-bit int. For
                            // example, an entry of type 2 holding 500 reads as 2 from ReadByte and
                            // 500 from ReadI32, and is stored as resources_warehouse_[2] = 500.
                            _key_7 = iprot.ReadByte();
                            _val_7 = iprot.ReadI32();
                            resources_warehouse_[_key_7] = _val_7;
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
    /// Writes ids 1 to 4 in order; the level and the time always go out, and each map only when it
    /// is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyBuildData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "level_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        if (defend_servants_ != null) {
            field.Name = "defend_servants_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // Header announces Byte keys, Struct values and the current guard count.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, defend_servants_.Count));
            Map<sbyte, ServantGuardData>.Enumerator __pos_8 = defend_servants_.GetEnumerator();
            while(__pos_8.MoveNext())
            {
                oprot.WriteByte(__pos_8.Current.Key);
                __pos_8.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "last_gain_time_";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(last_gain_time_);
        oprot.WriteFieldEnd();
        if (resources_warehouse_ != null) {
            field.Name = "resources_warehouse_";
            field.Type = TType.Map;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            // This header announces I32 values, matching the plain ReadI32 in Read; changing one
            // side without the other breaks the stream.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, resources_warehouse_.Count));
            Map<sbyte, int>.Enumerator __pos_9 = resources_warehouse_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                oprot.WriteByte(__pos_9.Current.Key);
                oprot.WriteI32(__pos_9.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant guarding a hegemony building: its guid, class, level, grade, attributes by kind and learned skills.
/// </summary>
public class ServantGuardData : TBase
{
    /// <summary>
    /// Field id 1 as a 64-bit integer.
    /// </summary>
    public long guid_ = 0L;
    /// <summary>
    /// class_id_, level_ and grade_ travel as 16-bit integers with ids 2 to 4.
    /// </summary>
    public short class_id_ = 0;
    public short level_ = 0;
    public short grade_ = 0;
    /// <summary>
    /// Attribute kind byte to value; field id 5.
    /// </summary>
    public Map<sbyte, int> attr_ = new Map<sbyte, int>(0);
    /// <summary>
    /// Keyed by a 32-bit int, unlike the byte keys of the other maps here; values are LearnedSkill
    /// structs. Field id 6.
    /// </summary>
    public Map<int, LearnedSkill> learned_skills_ = new Map<int, LearnedSkill>(0);

    public ServantGuardData()
    {
    }

    public ServantGuardData(ServantGuardData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: attr_ values copy as ints, and each learned_skills_ value gets a new LearnedSkill
    /// filled by its own Clone. Both source maps must not be null.
    /// </summary>
    public void Clone(ServantGuardData src)
    {
        guid_ = src.guid_;
        class_id_ = src.class_id_;
        level_ = src.level_;
        grade_ = src.grade_;
        attr_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_10 = src.attr_.GetEnumerator();
        while(__pos_10.MoveNext())
        {
            int __value_10;
            __value_10 = __pos_10.Current.Value;
            attr_[__pos_10.Current.Key] = __value_10;
        }
        learned_skills_ = new Map<int, LearnedSkill>(0);
        Map<int, LearnedSkill>.Enumerator __pos_11 = src.learned_skills_.GetEnumerator();
        while(__pos_11.MoveNext())
        {
            LearnedSkill __value_11;
            __value_11 = new LearnedSkill();
            __value_11.Clone(__pos_11.Current.Value);
            learned_skills_[__pos_11.Current.Key] = __value_11;
        }
    }

    /// <summary>
    /// Reads ids 1 to 6 in whatever order they arrive; each is kept only if its wire type matches,
    /// and is skipped otherwise.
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
                    // The class id is 16-bit here, so a field 2 sent as I32 is skipped and
                    // class_id_ stays unchanged.
                    if (field.Type == TType.I16) {
                        class_id_ = iprot.ReadI16();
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
                    if (field.Type == TType.I16) {
                        grade_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Map) {
                        attr_ = new Map<sbyte, int>(0);
                        TMap _map_12 = iprot.ReadMapBegin();
                        attr_.Reset(_map_12.Count);
                        for(int _i_12 = 0; _i_12 < _map_12.Count; _i_12++)
                        {
                            sbyte _key_12;
                            int _val_12;
                            // One byte key, then one 32-bit value, for each announced entry.
                            _key_12 = iprot.ReadByte();
                            _val_12 = iprot.ReadI32();
                            attr_[_key_12] = _val_12;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Map) {
                        learned_skills_ = new Map<int, LearnedSkill>(0);
                        TMap _map_13 = iprot.ReadMapBegin();
                        learned_skills_.Reset(_map_13.Count);
                        for(int _i_13 = 0; _i_13 < _map_13.Count; _i_13++)
                        {
                            int _key_13;
                            LearnedSkill _val_13;
                            // The 32-bit key is read before the LearnedSkill struct, which
                            // LearnedSkill.Read consumes through its own stop marker.
                            _key_13 = iprot.ReadI32();
                            _val_13 = new LearnedSkill();
                            _val_13.Read(iprot);
                            learned_skills_[_key_13] = _val_13;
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
    /// Always writes the four scalars; each map goes out only when it is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantGuardData");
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
        field.Name = "level_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        field.Name = "grade_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(grade_);
        oprot.WriteFieldEnd();
        if (attr_ != null) {
            field.Name = "attr_";
            field.Type = TType.Map;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, attr_.Count));
            Map<sbyte, int>.Enumerator __pos_14 = attr_.GetEnumerator();
            while(__pos_14.MoveNext())
            {
                oprot.WriteByte(__pos_14.Current.Key);
                oprot.WriteI32(__pos_14.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (learned_skills_ != null) {
            field.Name = "learned_skills_";
            field.Type = TType.Map;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            // Header announces I32 keys, Struct values and the current count, matching the ReadI32
            // key in Read.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
            Map<int, LearnedSkill>.Enumerator __pos_15 = learned_skills_.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteI32(__pos_15.Current.Key);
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
/// One hegemony battle: its type (0 attacked, else attacking), the other side, the time (seconds since 1970), the point change and the spoils by resource type.
/// </summary>
public class BattleRecord : TBase
{
    /// <summary>
    /// Field id 1 as a single byte; target_guid_ and target_name_ follow as ids 2 and 3.
    /// </summary>
    public sbyte type_ = 0;
    public long target_guid_ = 0L;
    public string target_name_ = "";
    /// <summary>
    /// Field 4 as a 64-bit integer and field 5 as a 32-bit integer; both are always written.
    /// </summary>
    public long time_ = 0L;
    public int change_point_ = 0;
    /// <summary>
    /// Resource type byte to an int amount; field id 6.
    /// </summary>
    public Map<sbyte, int> spoils_ = new Map<sbyte, int>(0);

    public BattleRecord()
    {
    }

    public BattleRecord(BattleRecord src)
    {
        Clone(src);
    }

    /// <summary>
    /// Scalars and the name copy directly; spoils_ is rebuilt so that edits to the copy don't reach
    /// src, whose spoils_ must not be null.
    /// </summary>
    public void Clone(BattleRecord src)
    {
        type_ = src.type_;
        target_guid_ = src.target_guid_;
        target_name_ = src.target_name_;
        time_ = src.time_;
        change_point_ = src.change_point_;
        spoils_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_16 = src.spoils_.GetEnumerator();
        while(__pos_16.MoveNext())
        {
            int __value_16;
            __value_16 = __pos_16.Current.Value;
            spoils_[__pos_16.Current.Key] = __value_16;
        }
    }

    /// <summary>
    /// Six ids; type mismatches and unknown ids are skipped, and fields that never arrive keep
    /// their prior values.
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
                    if (field.Type == TType.Byte) {
                        type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        target_guid_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        target_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I64) {
                        time_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        change_point_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    // A spoils map that arrives replaces the current one. For example, header
                    // count 2 with entries (1, 30) and (3, 5) gives spoils_[1] = 30 and spoils_[3]
                    // = 5.
                    if (field.Type == TType.Map) {
                        spoils_ = new Map<sbyte, int>(0);
                        TMap _map_17 = iprot.ReadMapBegin();
                        spoils_.Reset(_map_17.Count);
                        for(int _i_17 = 0; _i_17 < _map_17.Count; _i_17++)
                        {
                            sbyte _key_17;
                            int _val_17;
                            _key_17 = iprot.ReadByte();
                            _val_17 = iprot.ReadI32();
                            spoils_[_key_17] = _val_17;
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
    /// Writes ids 1 to 6 in order; the name and spoils go out only when they are not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("BattleRecord");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "type_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(type_);
        oprot.WriteFieldEnd();
        field.Name = "target_guid_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(target_guid_);
        oprot.WriteFieldEnd();
        // With a null name the field is left out, and a reader keeps its own name, "" on a fresh
        // object.
        if (target_name_ != null) {
            field.Name = "target_name_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(target_name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "time_";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(time_);
        oprot.WriteFieldEnd();
        field.Name = "change_point_";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(change_point_);
        oprot.WriteFieldEnd();
        if (spoils_ != null) {
            field.Name = "spoils_";
            field.Type = TType.Map;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            // Header announces Byte keys, I32 values and the current count.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, spoils_.Count));
            Map<sbyte, int>.Enumerator __pos_18 = spoils_.GetEnumerator();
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
/// An NPC the server decides for a spawn batch: its class, AI and organisation.
/// </summary>
public class SceneNpcSpawnOrg : TBase
{
    /// <summary>
    /// Ids 1 to 3: the class and organisation as 16-bit integers, the AI as a 32-bit integer.
    /// </summary>
    public short class_id_ = 0;
    public int ai_id_ = 0;
    public short org_id_ = 0;

    public SceneNpcSpawnOrg()
    {
    }

    public SceneNpcSpawnOrg(SceneNpcSpawnOrg src)
    {
        Clone(src);
    }

    /// <summary>
    /// All three are value types, so the copy is independent of src.
    /// </summary>
    public void Clone(SceneNpcSpawnOrg src)
    {
        class_id_ = src.class_id_;
        ai_id_ = src.ai_id_;
        org_id_ = src.org_id_;
    }

    /// <summary>
    /// Takes ids 1 to 3 by their expected types and skips anything else; a missing id keeps its
    /// current value.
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
                case 3:
                    if (field.Type == TType.I16) {
                        org_id_ = iprot.ReadI16();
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
    /// Always writes all three fields, then the stop marker; nothing here is optional.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SceneNpcSpawnOrg");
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
        field.Name = "org_id_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(org_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The NPCs the server decides for a scene, by spawn batch id.
/// </summary>
public class SceneNpcSpawnBatch : TBase
{
    /// <summary>
    /// Batch id to the ordered list of NPCs for that batch; field id 1, the only field.
    /// </summary>
    public Map<int, List<SceneNpcSpawnOrg>> npcs_ = new Map<int, List<SceneNpcSpawnOrg>>(0);

    public SceneNpcSpawnBatch()
    {
    }

    public SceneNpcSpawnBatch(SceneNpcSpawnBatch src)
    {
        Clone(src);
    }

    /// <summary>
    /// Two-level deep copy: a new Map, a new list per batch and a new SceneNpcSpawnOrg per entry.
    /// src.npcs_ and each list in it must not be null.
    /// </summary>
    public void Clone(SceneNpcSpawnBatch src)
    {
        npcs_ = new Map<int, List<SceneNpcSpawnOrg>>(0);
        Map<int, List<SceneNpcSpawnOrg>>.Enumerator __pos_19 = src.npcs_.GetEnumerator();
        while(__pos_19.MoveNext())
        {
            List<SceneNpcSpawnOrg> __value_19;
            __value_19 = new List<SceneNpcSpawnOrg>();
            for(int __idx_20 = 0; __idx_20 < __pos_19.Current.Value.Count; __idx_20++)
            {
                SceneNpcSpawnOrg __elem_20;
                __elem_20 = new SceneNpcSpawnOrg();
                __elem_20.Clone(__pos_19.Current.Value[__idx_20]);
                __value_19.Add(__elem_20);
            }
            npcs_[__pos_19.Current.Key] = __value_19;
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
                        // A map that arrives replaces the old one; each entry is an I32 key
                        // followed by a list of structs with its own header.
                        npcs_ = new Map<int, List<SceneNpcSpawnOrg>>(0);
                        TMap _map_21 = iprot.ReadMapBegin();
                        npcs_.Reset(_map_21.Count);
                        for(int _i_21 = 0; _i_21 < _map_21.Count; _i_21++)
                        {
                            int _key_21;
                            List<SceneNpcSpawnOrg> _val_21;
                            _key_21 = iprot.ReadI32();
                            // Each batch's list is read through its own ReadListEnd before the
                            // next key, so list framing must nest inside each map entry. An empty
                            // list (count 0) gives an empty batch.
                            _val_21 = new List<SceneNpcSpawnOrg>();
                            TList _list_22 = iprot.ReadListBegin();
                            for(int _i_22 = 0; _i_22 < _list_22.Count; _i_22++)
                            {
                                SceneNpcSpawnOrg _elem_22;
                                _elem_22 = new SceneNpcSpawnOrg();
                                _elem_22.Read(iprot);
                                _val_21.Add(_elem_22);
                            }
                            iprot.ReadListEnd();
                            npcs_[_key_21] = _val_21;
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
        TStruct struc = new TStruct("SceneNpcSpawnBatch");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // With npcs_ null the field is left out and the stop marker follows at once.
        if (npcs_ != null) {
            field.Name = "npcs_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // Example: one batch 3 holding two NPCs writes a map header (I32, List, 1), then key
            // 3, a list header (Struct, 2) and the two structs.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.List, npcs_.Count));
            Map<int, List<SceneNpcSpawnOrg>>.Enumerator __pos_23 = npcs_.GetEnumerator();
            while(__pos_23.MoveNext())
            {
                oprot.WriteI32(__pos_23.Current.Key);
                // Each batch carries its own list header, so batches can differ in size, including
                // zero.
                oprot.WriteListBegin(new TList(TType.Struct, __pos_23.Current.Value.Count));
                for(int __idx_24 = 0; __idx_24 < __pos_23.Current.Value.Count; __idx_24++)
                {
                    __pos_23.Current.Value[__idx_24].Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
