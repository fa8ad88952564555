/*
 * Defines the task table and the chapter table with their Thrift read, write and deep-copy code.
 * Tasks nest three levels deep: TaskCfg maps short ids to TaskCfgData, which holds a list of
 * TaskConditionData and one TaskReward, and TaskReward holds money, experience and soul plus three
 * lists of TaskRewardItem. ChapterCfg maps chapter ids to ChapterCfgData, each of which maps
 * battle ids to BattleCfgData, and it also keeps a separate map of HeroMissionInfo by short key.
 * Every container reads and writes its children by calling their own Read and Write, so each
 * level's field IDs only have to agree between that class's Read and Write.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// One rewarded item, servant or covenant: its class, count and quality.
/// </summary>
public class TaskRewardItem : TBase
{
    /// <summary>
    /// One row type serves items, servants and covenants alike; which list a row sits in says what
    /// it is, not any field here.
    /// </summary>
    public int class_id_ = 0;
    public int count_ = 0;
    /// <summary>
    /// A signed byte, -128 to 127, while class_id_ and count_ are 32-bit.
    /// </summary>
    public sbyte quality_ = 0;

    public TaskRewardItem()
    {
    }

    public TaskRewardItem(TaskRewardItem src)
    {
        Clone(src);
    }

    public void Clone(TaskRewardItem src)
    {
        class_id_ = src.class_id_;
        count_ = src.count_;
        quality_ = src.quality_;
    }

    /// <summary>
    /// IDs 1 and 2 must arrive as I32 and ID 3 as Byte. For example, count_ sent as I64 under ID 2
    /// is skipped, and count_ stays 0 on a new row.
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
                        class_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Byte) {
                        quality_ = iprot.ReadByte();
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
    /// None of the three fields can be null, so all three are always written, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TaskRewardItem");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "count_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(count_);
        oprot.WriteFieldEnd();
        field.Name = "quality_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(quality_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A task's reward: money, experience, soul, and its items, servants and covenants.
/// </summary>
public class TaskReward : TBase
{
    /// <summary>
    /// The four amounts are 32-bit and always written. An amount missing from the stream stays 0 on
    /// a new reward.
    /// </summary>
    public int gold_ = 0;
    public int silver_ = 0;
    public int exp_ = 0;
    public int soul_ = 0;
    /// <summary>
    /// All three lists hold the same row type; Read and Write tell them apart only by field IDs 5,
    /// 6 and 7.
    /// </summary>
    public List<TaskRewardItem> items_ = new List<TaskRewardItem>();
    public List<TaskRewardItem> servants_ = new List<TaskRewardItem>();
    public List<TaskRewardItem> covenants_ = new List<TaskRewardItem>();

    public TaskReward()
    {
    }

    public TaskReward(TaskReward src)
    {
        Clone(src);
    }

    /// <summary>
    /// Value fields are copied directly. Each list is replaced by a new one holding new copies of
    /// the source rows, so src and all three of its lists must be non-null.
    /// </summary>
    public void Clone(TaskReward src)
    {
        gold_ = src.gold_;
        silver_ = src.silver_;
        exp_ = src.exp_;
        soul_ = src.soul_;
        items_ = new List<TaskRewardItem>();
        for(int __idx_1 = 0; __idx_1 < src.items_.Count; __idx_1++)
        {
            TaskRewardItem __elem_1;
            __elem_1 = new TaskRewardItem();
            __elem_1.Clone(src.items_[__idx_1]);
            items_.Add(__elem_1);
        }
        servants_ = new List<TaskRewardItem>();
        for(int __idx_2 = 0; __idx_2 < src.servants_.Count; __idx_2++)
        {
            TaskRewardItem __elem_2;
            __elem_2 = new TaskRewardItem();
            __elem_2.Clone(src.servants_[__idx_2]);
            servants_.Add(__elem_2);
        }
        covenants_ = new List<TaskRewardItem>();
        for(int __idx_3 = 0; __idx_3 < src.covenants_.Count; __idx_3++)
        {
            TaskRewardItem __elem_3;
            __elem_3 = new TaskRewardItem();
            __elem_3.Clone(src.covenants_[__idx_3]);
            covenants_.Add(__elem_3);
        }
    }

    /// <summary>
    /// IDs 1 to 4 are amounts and IDs 5 to 7 are lists. A list field is replaced only when its ID
    /// arrives with type List, so if servants_ is absent from the stream this object keeps the list
    /// it had. That matters when TaskCfgData reads into the rewards_ it already holds.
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
                case 3:
                    if (field.Type == TType.I32) {
                        exp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        soul_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.List) {
                        // A new list is created on each read, so a reward read twice keeps only
                        // the items from the second stream.
                        items_ = new List<TaskRewardItem>();
                        TList _list_4 = iprot.ReadListBegin();
                        for(int _i_4 = 0; _i_4 < _list_4.Count; _i_4++)
                        {
                            TaskRewardItem _elem_4;
                            _elem_4 = new TaskRewardItem();
                            _elem_4.Read(iprot);
                            items_.Add(_elem_4);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.List) {
                        servants_ = new List<TaskRewardItem>();
                        TList _list_5 = iprot.ReadListBegin();
                        for(int _i_5 = 0; _i_5 < _list_5.Count; _i_5++)
                        {
                            TaskRewardItem _elem_5;
                            _elem_5 = new TaskRewardItem();
                            _elem_5.Read(iprot);
                            servants_.Add(_elem_5);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.List) {
                        covenants_ = new List<TaskRewardItem>();
                        TList _list_6 = iprot.ReadListBegin();
                        for(int _i_6 = 0; _i_6 < _list_6.Count; _i_6++)
                        {
                            TaskRewardItem _elem_6;
                            _elem_6 = new TaskRewardItem();
                            _elem_6.Read(iprot);
                            covenants_.Add(_elem_6);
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
    /// Writes the four amounts unconditionally, then each list that is non-null. For example, with
    /// items_ null the output holds fields 1 to 4, 6 and 7, and a reader leaves its own items_ as
    /// it was.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TaskReward");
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
        field.Name = "exp_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(exp_);
        oprot.WriteFieldEnd();
        field.Name = "soul_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(soul_);
        oprot.WriteFieldEnd();
        if (items_ != null) {
            field.Name = "items_";
            field.Type = TType.List;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            // The list header carries element type Struct and the element count. The reader loops
            // that many times, and taking the count from items_.Count keeps it equal to the rows
            // written.
            oprot.WriteListBegin(new TList(TType.Struct, items_.Count));
            for(int __idx_7 = 0; __idx_7 < items_.Count; __idx_7++)
            {
                items_[__idx_7].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (servants_ != null) {
            field.Name = "servants_";
            field.Type = TType.List;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, servants_.Count));
            for(int __idx_8 = 0; __idx_8 < servants_.Count; __idx_8++)
            {
                servants_[__idx_8].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (covenants_ != null) {
            field.Name = "covenants_";
            field.Type = TType.List;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, covenants_.Count));
            for(int __idx_9 = 0; __idx_9 < covenants_.Count; __idx_9++)
            {
                covenants_[__idx_9].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One condition of a task: its type (TaskConditionType), the mission scene it names and the count it needs.
/// </summary>
public class TaskConditionData : TBase
{
    /// <summary>
    /// The three fields have different widths: type_ is a signed byte, scene_no_ is 16-bit (-32768
    /// to 32767) and count_ is 32-bit. Read and Write must keep these as Byte, I16 and I32, or the
    /// reader skips the field.
    /// </summary>
    public sbyte type_ = 0;
    public short scene_no_ = 0;
    public int count_ = 0;

    public TaskConditionData()
    {
    }

    public TaskConditionData(TaskConditionData src)
    {
        Clone(src);
    }

    public void Clone(TaskConditionData src)
    {
        type_ = src.type_;
        scene_no_ = src.scene_no_;
        count_ = src.count_;
    }

    /// <summary>
    /// Matches ID and type together. ID 2 needs I16, so a scene number sent as I32 under ID 2 would
    /// be skipped and scene_no_ left at 0.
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
                    if (field.Type == TType.I16) {
                        scene_no_ = iprot.ReadI16();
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
        TStruct struc = new TStruct("TaskConditionData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "type_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(type_);
        oprot.WriteFieldEnd();
        field.Name = "scene_no_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(scene_no_);
        oprot.WriteFieldEnd();
        field.Name = "count_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(count_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A task: its id, kind (TaskTypes), description, conditions, reward and name.
/// </summary>
public class TaskCfgData : TBase
{
    /// <summary>
    /// A 16-bit id that TaskCfg also uses as this row's map key; the code does not check that the
    /// two match.
    /// </summary>
    public short id_ = 0;
    public sbyte type_ = 0;
    public string desc_ = "";
    public List<TaskConditionData> conditions_ = new List<TaskConditionData>();
    /// <summary>
    /// Initialized so that Clone and Read can fill it in place rather than assigning a new object.
    /// </summary>
    public TaskReward rewards_ = new TaskReward();
    public string name_ = "";

    public TaskCfgData()
    {
    }

    public TaskCfgData(TaskCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Conditions are deep-copied into a new list, but the reward is copied into the existing
    /// rewards_ object, so anyone holding that TaskReward sees the new values.
    /// </summary>
    public void Clone(TaskCfgData src)
    {
        id_ = src.id_;
        type_ = src.type_;
        desc_ = src.desc_;
        conditions_ = new List<TaskConditionData>();
        for(int __idx_10 = 0; __idx_10 < src.conditions_.Count; __idx_10++)
        {
            TaskConditionData __elem_10;
            __elem_10 = new TaskConditionData();
            __elem_10.Clone(src.conditions_[__idx_10]);
            conditions_.Add(__elem_10);
        }
        // rewards_ must be non-null here, because Clone is called on it rather than on a fresh
        // object.
        rewards_.Clone(src.rewards_);
        name_ = src.name_;
    }

    /// <summary>
    /// Reads six fields by ID: 1 I16 id, 2 Byte type, 3 String description, 4 List of conditions, 5
    /// Struct reward, 6 String name. Any type mismatch or unknown ID is skipped, and the field
    /// keeps its value.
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
                        id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Byte) {
                        type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        desc_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.List) {
                        conditions_ = new List<TaskConditionData>();
                        TList _list_11 = iprot.ReadListBegin();
                        for(int _i_11 = 0; _i_11 < _list_11.Count; _i_11++)
                        {
                            TaskConditionData _elem_11;
                            _elem_11 = new TaskConditionData();
                            _elem_11.Read(iprot);
                            conditions_.Add(_elem_11);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Struct) {
                        // Reads into the reward already held, so amounts or lists missing from the
                        // nested struct keep their previous values instead of resetting.
                        rewards_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.String) {
                        name_ = iprot.ReadString();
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
    /// id_ and type_ are always written. desc_, conditions_, rewards_ and name_ are written only
    /// when non-null; a null one is simply missing, and the reader keeps its own value for it.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TaskCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(id_);
        oprot.WriteFieldEnd();
        field.Name = "type_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(type_);
        oprot.WriteFieldEnd();
        if (desc_ != null) {
            field.Name = "desc_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(desc_);
            oprot.WriteFieldEnd();
        }
        if (conditions_ != null) {
            field.Name = "conditions_";
            field.Type = TType.List;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, conditions_.Count));
            for(int __idx_12 = 0; __idx_12 < conditions_.Count; __idx_12++)
            {
                conditions_[__idx_12].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (rewards_ != null) {
            field.Name = "rewards_";
            field.Type = TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            rewards_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The task table by id.
/// </summary>
public class TaskCfg : TBase
{
    /// <summary>
    /// Short keys are sent as I16, and each value is a full TaskCfgData written as a nested struct.
    /// </summary>
    public Map<short, TaskCfgData> tasks_ = new Map<short, TaskCfgData>(0);

    public TaskCfg()
    {
    }

    public TaskCfg(TaskCfg src)
    {
        Clone(src);
    }

    public void Clone(TaskCfg src)
    {
        // Builds a new map of new TaskCfgData copies, each of which copies its conditions and
        // reward in turn.
        tasks_ = new Map<short, TaskCfgData>(0);
        Map<short, TaskCfgData>.Enumerator __pos_13 = src.tasks_.GetEnumerator();
        while(__pos_13.MoveNext())
        {
            TaskCfgData __value_13;
            __value_13 = new TaskCfgData();
            __value_13.Clone(__pos_13.Current.Value);
            tasks_[__pos_13.Current.Key] = __value_13;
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
                        // Each read of field 1 starts from an empty map. The Count from
                        // ReadMapBegin decides how many pairs of I16 key and task struct follow.
                        tasks_ = new Map<short, TaskCfgData>(0);
                        TMap _map_14 = iprot.ReadMapBegin();
                        tasks_.Reset(_map_14.Count);
                        for(int _i_14 = 0; _i_14 < _map_14.Count; _i_14++)
                        {
                            short _key_14;
                            TaskCfgData _val_14;
                            _key_14 = iprot.ReadI16();
                            _val_14 = new TaskCfgData();
                            _val_14.Read(iprot);
                            tasks_[_key_14] = _val_14;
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
        TStruct struc = new TStruct("TaskCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (tasks_ != null) {
            field.Name = "tasks_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The I16 key type and Struct value type declared here must match the reader, which
            // calls ReadI16 and then TaskCfgData.Read.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, tasks_.Count));
            Map<short, TaskCfgData>.Enumerator __pos_15 = tasks_.GetEnumerator();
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
/// A chapter: its id, name and its battles by battle id.
/// </summary>
public class ChapterCfgData : TBase
{
    /// <summary>
    /// A signed byte chapter id, written as Byte under ID 1.
    /// </summary>
    public sbyte chapter_id_ = 0;
    public string chapter_name_ = "";
    /// <summary>
    /// Battle rows keyed by a signed byte; they are read, written and cloned only through their own
    /// Read, Write and Clone.
    /// </summary>
    public Map<sbyte, BattleCfgData> battles_data_ = new Map<sbyte, BattleCfgData>(0);
    public string chapter_index_name_ = "";

    public ChapterCfgData()
    {
    }

    public ChapterCfgData(ChapterCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both names are copied by reference. The battle map is rebuilt with new BattleCfgData copies,
    /// so battle rows are not shared with src.
    /// </summary>
    public void Clone(ChapterCfgData src)
    {
        chapter_id_ = src.chapter_id_;
        chapter_name_ = src.chapter_name_;
        battles_data_ = new Map<sbyte, BattleCfgData>(0);
        Map<sbyte, BattleCfgData>.Enumerator __pos_16 = src.battles_data_.GetEnumerator();
        while(__pos_16.MoveNext())
        {
            BattleCfgData __value_16;
            __value_16 = new BattleCfgData();
            __value_16.Clone(__pos_16.Current.Value);
            battles_data_[__pos_16.Current.Key] = __value_16;
        }
        chapter_index_name_ = src.chapter_index_name_;
    }

    /// <summary>
    /// Reads four fields by ID: 1 Byte id, 2 String name, 3 Map of battles, 4 String index name.
    /// Field 3 replaces the battle map only when it arrives as a Map.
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
                        chapter_id_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        chapter_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Map) {
                        // Starts empty each time, so battles from an earlier Read are dropped.
                        // Each of the Count passes reads a byte key and then one BattleCfgData
                        // struct.
                        battles_data_ = new Map<sbyte, BattleCfgData>(0);
                        TMap _map_17 = iprot.ReadMapBegin();
                        battles_data_.Reset(_map_17.Count);
                        for(int _i_17 = 0; _i_17 < _map_17.Count; _i_17++)
                        {
                            sbyte _key_17;
                            BattleCfgData _val_17;
                            _key_17 = iprot.ReadByte();
                            _val_17 = new BattleCfgData();
                            _val_17.Read(iprot);
                            battles_data_[_key_17] = _val_17;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.String) {
                        chapter_index_name_ = iprot.ReadString();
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
    /// chapter_id_ is always written; the two names and the battle map are written only when
    /// non-null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ChapterCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "chapter_id_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(chapter_id_);
        oprot.WriteFieldEnd();
        if (chapter_name_ != null) {
            field.Name = "chapter_name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(chapter_name_);
            oprot.WriteFieldEnd();
        }
        if (battles_data_ != null) {
            field.Name = "battles_data_";
            field.Type = TType.Map;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, battles_data_.Count));
            Map<sbyte, BattleCfgData>.Enumerator __pos_18 = battles_data_.GetEnumerator();
            while(__pos_18.MoveNext())
            {
                oprot.WriteByte(__pos_18.Current.Key);
                __pos_18.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (chapter_index_name_ != null) {
            field.Name = "chapter_index_name_";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(chapter_index_name_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The chapters of the missions by chapter id.
/// </summary>
public class ChapterCfg : TBase
{
    /// <summary>
    /// Chapters are keyed by a signed byte, so at most 256 distinct keys fit; hero missions use a
    /// 16-bit key.
    /// </summary>
    public Map<sbyte, ChapterCfgData> chapters_data_ = new Map<sbyte, ChapterCfgData>(0);
    /// <summary>
    /// An independent second map under field ID 2; it is neither derived from nor checked against
    /// the chapters.
    /// </summary>
    public Map<short, HeroMissionInfo> hero_missions_ = new Map<short, HeroMissionInfo>(0);

    public ChapterCfg()
    {
    }

    public ChapterCfg(ChapterCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep-copies both maps: each is replaced by a new map whose values are new objects cloned
    /// from src, so both of src's maps must be non-null.
    /// </summary>
    public void Clone(ChapterCfg src)
    {
        chapters_data_ = new Map<sbyte, ChapterCfgData>(0);
        Map<sbyte, ChapterCfgData>.Enumerator __pos_19 = src.chapters_data_.GetEnumerator();
        while(__pos_19.MoveNext())
        {
            ChapterCfgData __value_19;
            __value_19 = new ChapterCfgData();
            __value_19.Clone(__pos_19.Current.Value);
            chapters_data_[__pos_19.Current.Key] = __value_19;
        }
        hero_missions_ = new Map<short, HeroMissionInfo>(0);
        Map<short, HeroMissionInfo>.Enumerator __pos_901 = src.hero_missions_.GetEnumerator();
        while(__pos_901.MoveNext())
        {
            HeroMissionInfo __value_901;
            __value_901 = new HeroMissionInfo();
            __value_901.Clone(__pos_901.Current.Value);
            hero_missions_[__pos_901.Current.Key] = __value_901;
        }
    }

    /// <summary>
    /// Both map fields are optional on the wire. A missing ID keeps the map this object already
    /// has, while a present one rebuilds that map from scratch.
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
                        chapters_data_ = new Map<sbyte, ChapterCfgData>(0);
                        TMap _map_20 = iprot.ReadMapBegin();
                        chapters_data_.Reset(_map_20.Count);
                        for(int _i_20 = 0; _i_20 < _map_20.Count; _i_20++)
                        {
                            sbyte _key_20;
                            ChapterCfgData _val_20;
                            _key_20 = iprot.ReadByte();
                            _val_20 = new ChapterCfgData();
                            _val_20.Read(iprot);
                            chapters_data_[_key_20] = _val_20;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // Keys are read as I16 to match the short key type. The Count from
                        // ReadMapBegin sets how many pairs of key and HeroMissionInfo follow.
                        hero_missions_ = new Map<short, HeroMissionInfo>(0);
                        TMap _map_902 = iprot.ReadMapBegin();
                        hero_missions_.Reset(_map_902.Count);
                        for(int _i_902 = 0; _i_902 < _map_902.Count; _i_902++)
                        {
                            short _key_902;
                            HeroMissionInfo _val_902;
                            _key_902 = iprot.ReadI16();
                            _val_902 = new HeroMissionInfo();
                            _val_902.Read(iprot);
                            hero_missions_[_key_902] = _val_902;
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
    /// Writes chapters as field 1 and hero missions as field 2, skipping each one that is null, and
    /// then writes the Stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ChapterCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (chapters_data_ != null) {
            field.Name = "chapters_data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, chapters_data_.Count));
            Map<sbyte, ChapterCfgData>.Enumerator __pos_21 = chapters_data_.GetEnumerator();
            while(__pos_21.MoveNext())
            {
                oprot.WriteByte(__pos_21.Current.Key);
                __pos_21.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (hero_missions_ != null) {
            field.Name = "hero_missions_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // The header declares I16 keys and Struct values, which is what the reader expects for
            // field 2.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, hero_missions_.Count));
            Map<short, HeroMissionInfo>.Enumerator __pos_903 = hero_missions_.GetEnumerator();
            while(__pos_903.MoveNext())
            {
                oprot.WriteI16(__pos_903.Current.Key);
                __pos_903.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
