/*
 * Holds activity config records and a player's activity progress as Thrift structs that read
 * themselves from, and write themselves to, a TProtocol by field id. ActivityCfg is the root: a
 * map from int key to ActivityCfgData, each of which nests a list of DragonTowerSceneInfo. Read,
 * Write and Clone on a parent call the same method on each child, so one call on the root fills,
 * writes or copies the whole tree. ActivityStatus and the dragon tower revive structs
 * (DragonTowerRespawnData, holding a DragonTowerRespawnExpend per revive number) follow the same
 * pattern but are not reached from ActivityCfg here.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A player's progress in one activity: the floor (count) reached now and the best of yesterday.
/// </summary>
public class ActivityStatus : TBase
{
    /// <summary>
    /// Field 1. Read leaves it at 0 when the data lacks the field or sends it with a type other
    /// than I32.
    /// </summary>
    public int cur_count_ = 0;
    public int done_count_ = 0;

    public ActivityStatus()
    {
    }

    /// <summary>
    /// Copy constructor: starts from the defaults and then overwrites both counts from src, so a
    /// null src throws NullReferenceException.
    /// </summary>
    public ActivityStatus(ActivityStatus src)
    {
        Clone(src);
    }

    public void Clone(ActivityStatus src)
    {
        cur_count_ = src.cur_count_;
        done_count_ = src.done_count_;
    }

    /// <summary>
    /// Reads fields until the Stop marker and matches each by its numeric id, not by position, so
    /// fields may arrive in any order. An unknown id, or a known id with an unexpected type, is
    /// passed to TProtocolUtil.Skip, which consumes its bytes and keeps the stream aligned for the
    /// next field. A field that never arrives keeps the value the instance already held, so reading
    /// into a reused object can mix old and new values.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // Stop marks the end of the struct and carries no usable id, so this check must come
            // before the switch.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        cur_count_ = iprot.ReadI32();
                    } else {
                        // Skipping consumes exactly the bytes of the unexpected type. For example,
                        // a string sent under id 1 is passed over and cur_count_ keeps its prior
                        // value.
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        done_count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Each field's begin is closed before the next field header is read.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes both counts unconditionally under ids 1 and 2, then the Stop marker. These ids and
    /// types must match the cases in Read, or a value written here is skipped when it is read back.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ActivityStatus");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field. Each block sets Name, Type and ID before
        // WriteFieldBegin, so nothing carries over from the previous field.
        TField field = new TField();
        field.Name = "cur_count_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(cur_count_);
        oprot.WriteFieldEnd();
        field.Name = "done_count_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(done_count_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A scene the dragon tower is played in.
/// </summary>
public class DragonTowerSceneInfo : TBase
{
    /// <summary>
    /// Field 1, read and written as I16, so only values in -32768..32767 survive a round trip.
    /// </summary>
    public short scene_id_ = 0;

    public DragonTowerSceneInfo()
    {
    }

    public DragonTowerSceneInfo(DragonTowerSceneInfo src)
    {
        Clone(src);
    }

    public void Clone(DragonTowerSceneInfo src)
    {
        scene_id_ = src.scene_id_;
    }

    /// <summary>
    /// Uses the same id-driven loop as ActivityStatus.Read, with a single known field.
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
                        scene_id_ = iprot.ReadI16();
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
        TStruct struc = new TStruct("DragonTowerSceneInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "scene_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(scene_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 活动配置: an activity's id (its ActivityType), name, icon, the level it opens at and, for the defend activity, its scenes.
/// </summary>
public class ActivityCfgData : TBase
{
    public short activity_id_ = 0;
    public string name_ = "";
    public string icon_path_ = "";
    public short min_level_ = 0;
    /// <summary>
    /// Starts as an empty list rather than null. A record whose data lacks field 5 therefore has
    /// Count 0, and Write emits an empty list for it.
    /// </summary>
    public List<DragonTowerSceneInfo> scenes_ = new List<DragonTowerSceneInfo>();
    /// <summary>
    /// Field 6 is declared after scenes_ even though it is a level bound like min_level_. Read
    /// matches by id, so the order of members in the class has no effect.
    /// </summary>
    public short max_level_ = 0;

    public ActivityCfgData()
    {
    }

    public ActivityCfgData(ActivityCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy. Numbers and strings are assigned (strings are immutable, so sharing them is
    /// harmless), while scenes_ gets a new list of freshly cloned DragonTowerSceneInfo. Editing a
    /// scene in the copy therefore leaves src untouched. src.scenes_ must be non-null or the loop
    /// throws.
    /// </summary>
    public void Clone(ActivityCfgData src)
    {
        activity_id_ = src.activity_id_;
        name_ = src.name_;
        icon_path_ = src.icon_path_;
        min_level_ = src.min_level_;
        // Replaces the list instead of clearing it, so a list reference taken from this object
        // earlier keeps its old entries.
        scenes_ = new List<DragonTowerSceneInfo>();
        for(int __idx_1 = 0; __idx_1 < src.scenes_.Count; __idx_1++)
        {
            DragonTowerSceneInfo __elem_1;
            __elem_1 = new DragonTowerSceneInfo();
            __elem_1.Clone(src.scenes_[__idx_1]);
            scenes_.Add(__elem_1);
        }
        max_level_ = src.max_level_;
    }

    /// <summary>
    /// Uses the same loop as ActivityStatus.Read over six known ids; field 5 recurses into a nested
    /// Read for each scene.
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
                        activity_id_ = iprot.ReadI16();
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
                    if (field.Type == TType.String) {
                        icon_path_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I16) {
                        min_level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.List) {
                        // A fresh list for each occurrence of field 5: if the field came twice,
                        // the second would replace the first rather than append to it.
                        scenes_ = new List<DragonTowerSceneInfo>();
                        TList _list_2 = iprot.ReadListBegin();
                        // Runs for the count in the list header, so a header of 3 reads three
                        // nested structs. Each nested Read consumes one scene's fields up to that
                        // scene's own Stop.
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            DragonTowerSceneInfo _elem_2;
                            _elem_2 = new DragonTowerSceneInfo();
                            _elem_2.Read(iprot);
                            scenes_.Add(_elem_2);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I16) {
                        max_level_ = iprot.ReadI16();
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
    /// Writes the numeric fields always, and the strings and the list only when they are non-null.
    /// The list is written as a header followed by each scene's own Write.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ActivityCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "activity_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(activity_id_);
        oprot.WriteFieldEnd();
        // A null name_ is left out entirely, so a reader keeps its default empty string. The short
        // fields have no such check and are always written.
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        if (icon_path_ != null) {
            field.Name = "icon_path_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(icon_path_);
            oprot.WriteFieldEnd();
        }
        field.Name = "min_level_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(min_level_);
        oprot.WriteFieldEnd();
        if (scenes_ != null) {
            field.Name = "scenes_";
            field.Type = TType.List;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            // The header carries the element type and the count, which Read uses to know how many
            // nested structs follow.
            oprot.WriteListBegin(new TList(TType.Struct, scenes_.Count));
            for(int __idx_3 = 0; __idx_3 < scenes_.Count; __idx_3++)
            {
                scenes_[__idx_3].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "max_level_";
        field.Type = TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(max_level_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The activities by id.
/// </summary>
public class ActivityCfg : TBase
{
    /// <summary>
    /// The key type is int while each record's activity_id_ is a short; nothing shown here checks
    /// that a key equals its record's id.
    /// </summary>
    public Map<int, ActivityCfgData> activitys_ = new Map<int, ActivityCfgData>(0);

    public ActivityCfg()
    {
    }

    public ActivityCfg(ActivityCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map with a cloned ActivityCfgData for every entry, so the copy shares no record
    /// objects with src. src.activitys_ must be non-null.
    /// </summary>
    public void Clone(ActivityCfg src)
    {
        activitys_ = new Map<int, ActivityCfgData>(0);
        Map<int, ActivityCfgData>.Enumerator __pos_4 = src.activitys_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            ActivityCfgData __value_4;
            __value_4 = new ActivityCfgData();
            __value_4.Clone(__pos_4.Current.Value);
            activitys_[__pos_4.Current.Key] = __value_4;
        }
    }

    /// <summary>
    /// Reads the single map field. Each entry is an I32 key followed by a nested ActivityCfgData
    /// read in place.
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
                        activitys_ = new Map<int, ActivityCfgData>(0);
                        TMap _map_5 = iprot.ReadMapBegin();
                        // Reset receives the entry count from the map header before any entry is
                        // read.
                        activitys_.Reset(_map_5.Count);
                        for(int _i_5 = 0; _i_5 < _map_5.Count; _i_5++)
                        {
                            int _key_5;
                            ActivityCfgData _val_5;
                            // Key first, then value: the same order Write emits them, and the
                            // order the stream requires.
                            _key_5 = iprot.ReadI32();
                            _val_5 = new ActivityCfgData();
                            _val_5.Read(iprot);
                            activitys_[_key_5] = _val_5;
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
        TStruct struc = new TStruct("ActivityCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (activitys_ != null) {
            field.Name = "activitys_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header declares I32 keys, struct values and the entry count. Read loops by that
            // count, so it must equal the number of entries written next.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, activitys_.Count));
            Map<int, ActivityCfgData>.Enumerator __pos_6 = activitys_.GetEnumerator();
            while(__pos_6.MoveNext())
            {
                oprot.WriteI32(__pos_6.Current.Key);
                __pos_6.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// What one revive in the dragon tower costs: gold or silver.
/// </summary>
public class DragonTowerRespawnExpend : TBase
{
    /// <summary>
    /// Cost of one revive in each currency. Read keeps 0 for any currency the data leaves out.
    /// </summary>
    public int gold_ = 0;
    public int silver_ = 0;

    public DragonTowerRespawnExpend()
    {
    }

    public DragonTowerRespawnExpend(DragonTowerRespawnExpend src)
    {
        Clone(src);
    }

    public void Clone(DragonTowerRespawnExpend src)
    {
        gold_ = src.gold_;
        silver_ = src.silver_;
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
                        gold_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        silver_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("DragonTowerRespawnExpend");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "gold_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(gold_);
        oprot.WriteFieldEnd();
        field.Name = "silver_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(silver_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The dragon tower's revives: how many, the cost of each (by its number, from 1) and the stones a revive gives.
/// </summary>
public class DragonTowerRespawnData : TBase
{
    public int max_respawn_count_ = 0;
    /// <summary>
    /// Looked up by revive number. max_respawn_count_ is a separate field, and nothing shown checks
    /// that this map has an entry for each number up to it.
    /// </summary>
    public Map<short, DragonTowerRespawnExpend> respawn_expends_ = new Map<short, DragonTowerRespawnExpend>(0);
    public int respawn_reward_stone_ = 0;

    public DragonTowerRespawnData()
    {
    }

    public DragonTowerRespawnData(DragonTowerRespawnData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: each revive cost is a new DragonTowerRespawnExpend, so changing a cost in the
    /// copy leaves src unchanged. src.respawn_expends_ must be non-null.
    /// </summary>
    public void Clone(DragonTowerRespawnData src)
    {
        max_respawn_count_ = src.max_respawn_count_;
        respawn_expends_ = new Map<short, DragonTowerRespawnExpend>(0);
        Map<short, DragonTowerRespawnExpend>.Enumerator __pos_7 = src.respawn_expends_.GetEnumerator();
        while(__pos_7.MoveNext())
        {
            DragonTowerRespawnExpend __value_7;
            __value_7 = new DragonTowerRespawnExpend();
            __value_7.Clone(__pos_7.Current.Value);
            respawn_expends_[__pos_7.Current.Key] = __value_7;
        }
        respawn_reward_stone_ = src.respawn_reward_stone_;
    }

    /// <summary>
    /// Uses the same id-driven loop as the other structs. Field 2 is a map whose values each
    /// recurse into DragonTowerRespawnExpend.Read.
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
                        max_respawn_count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // A fresh map for each occurrence of field 2, so earlier entries are
                        // dropped rather than merged.
                        respawn_expends_ = new Map<short, DragonTowerRespawnExpend>(0);
                        TMap _map_8 = iprot.ReadMapBegin();
                        respawn_expends_.Reset(_map_8.Count);
                        for(int _i_8 = 0; _i_8 < _map_8.Count; _i_8++)
                        {
                            short _key_8;
                            DragonTowerRespawnExpend _val_8;
                            // Keys are read as I16 to match the short key type; Write declares
                            // TType.I16 for keys and writes them with WriteI16.
                            _key_8 = iprot.ReadI16();
                            _val_8 = new DragonTowerRespawnExpend();
                            _val_8.Read(iprot);
                            respawn_expends_[_key_8] = _val_8;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        respawn_reward_stone_ = iprot.ReadI32();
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
    /// Writes both int fields always and the revive cost map only when it is non-null. In that map
    /// each key precedes its cost struct.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DragonTowerRespawnData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "max_respawn_count_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(max_respawn_count_);
        oprot.WriteFieldEnd();
        // A null map is omitted, so a reader keeps its own default empty map instead of getting a
        // zero-count header.
        if (respawn_expends_ != null) {
            field.Name = "respawn_expends_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, respawn_expends_.Count));
            Map<short, DragonTowerRespawnExpend>.Enumerator __pos_9 = respawn_expends_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                oprot.WriteI16(__pos_9.Current.Key);
                __pos_9.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "respawn_reward_stone_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(respawn_reward_stone_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
