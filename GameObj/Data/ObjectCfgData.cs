/*
 * Holds the game's configuration records as plain data classes and moves each one to and from a
 * Thrift protocol stream. Each class has public fields with defaults, a copy constructor that
 * calls Clone, a Clone that copies nested structs, lists and maps into fresh instances, a Read
 * that consumes tagged fields until the Stop marker, and a Write that emits each field with its
 * numeric ID and ends with a Stop field. Outer tables such as ServantCfg, SceneCfg and ItemCfg
 * hold maps and lists of the inner records and call their Clone, Read and Write in turn, so one
 * call on a root object walks the whole tree. Read matches fields by ID and wire type only; a
 * field with an unknown ID or the wrong type is skipped, and the stored value stays as it was.
 * Fields kept as float in memory travel as doubles and are narrowed again on read.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A role's model and speeds.
/// </summary>
public class RoleMiscData : TBase
{
    /// <summary>
    /// Model id, written as field 1 (I32). A reader that never sees field 1 leaves 0 here, so a
    /// stored 0 cannot be told apart from a missing value.
    /// </summary>
    public int res_id_ = 0;
    /// <summary>
    /// Kept as float but sent as a Thrift double (field 2). Write widens it exactly and Read
    /// narrows it back, so a value such as 1.5f comes back unchanged after a round trip.
    /// </summary>
    public float idle_speed_ = 0f;
    /// <summary>
    /// Same float-over-double handling as idle_speed_, carried as field 3; a double on the wire
    /// that is too large for a float, such as 1e40, becomes infinity when read.
    /// </summary>
    public float fight_speed_ = 0f;

    /// <summary>
    /// Leaves all three fields at their zero defaults, which is the state Read starts from when it
    /// is given a fresh object.
    /// </summary>
    public RoleMiscData()
    {
    }

    /// <summary>
    /// Builds a new object and copies src into it through Clone; src must not be null, since Clone
    /// reads its fields directly.
    /// </summary>
    public RoleMiscData(RoleMiscData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the three value fields one by one; there are no references here, so the copy shares
    /// nothing with src. RoleCfgData.Clone calls this on its own misc_data_ instead of replacing
    /// that instance.
    /// </summary>
    public void Clone(RoleMiscData src)
    {
        res_id_ = src.res_id_;
        idle_speed_ = src.idle_speed_;
        fight_speed_ = src.fight_speed_;
    }

    /// <summary>
    /// Reads one struct: opens it, takes field headers one at a time until the Stop marker, stores
    /// fields 1 to 3 when their wire type matches, and skips anything else. Fields that never
    /// arrive keep the value the object already held, so reading into a reused object mixes old and
    /// new values.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // A Stop-typed header marks the end of the struct. The loop breaks before ReadFieldEnd
            // because a Stop has no field body to close, which mirrors Write ending with
            // WriteFieldStop.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        res_id_ = iprot.ReadI32();
                    } else {
                        // A field 1 that is not I32 is skipped whole with TProtocolUtil.Skip, so
                        // the stream stays aligned on the next header, and res_id_ keeps its
                        // earlier value.
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Double) {
                        // The double from the wire is cast to float, which drops extra precision:
                        // a wire value of 0.1 becomes 0.100000001f, and writing that back gives
                        // 0.10000000149 rather than 0.1.
                        idle_speed_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Double) {
                        fight_speed_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown field IDs are consumed and ignored, so a struct that carries fields this
                // class does not know still reads without error.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Each handled or skipped field is closed before the next header is read; the protocol
            // expects every ReadFieldBegin that returns a real field to have a matching
            // ReadFieldEnd.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields 1, 2 and 3, then a Stop field. All three are always written because none is a
    /// reference. The ID and type set for each field here must match the cases in Read, or the
    /// reader will skip the value.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RoleMiscData");
        oprot.WriteStructBegin(struc);
        // One TField is reused for all three headers, with only Name, Type and ID changed between
        // fields. Read ignores the name and matches on ID alone.
        TField field = new TField();
        field.Name = "res_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(res_id_);
        oprot.WriteFieldEnd();
        field.Name = "idle_speed_";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // idle_speed_ is widened to double here; Read narrows it back with a float cast.
        oprot.WriteDouble(idle_speed_);
        oprot.WriteFieldEnd();
        field.Name = "fight_speed_";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(fight_speed_);
        oprot.WriteFieldEnd();
        // The Stop field tells Read's loop where this struct ends; without it a reader would run
        // on into whatever bytes follow.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Equipment a role starts with.
/// </summary>
public class RoleInitEquipData : TBase
{
    /// <summary>
    /// The only field, carried as field 1 (I32). An entry read from a struct that lacks field 1
    /// keeps 0 here.
    /// </summary>
    public int class_id_ = 0;

    /// <summary>
    /// A default object has class_id_ 0. RoleCfgData.Read creates one of these per list element
    /// before filling it.
    /// </summary>
    public RoleInitEquipData()
    {
    }

    public RoleInitEquipData(RoleInitEquipData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the single value. RoleCfgData.Clone makes a fresh instance for each init_equips_
    /// entry and calls this on it, so the copied list holds no shared entries.
    /// </summary>
    public void Clone(RoleInitEquipData src)
    {
        class_id_ = src.class_id_;
    }

    /// <summary>
    /// Uses the same field loop as the other records: only field 1 as I32 is kept, and any other
    /// field, including a field 1 of another type, is skipped.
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
                        // ReadI32 reads a 32-bit signed value, so the whole int range fits with no
                        // cast.
                        class_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Any ID other than 1 is passed to Skip, which reads past the value by its wire
                // type.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes class_id_ as field 1, then Stop. Each element of RoleCfgData.init_equips_ goes
    /// through this call, one struct per list entry.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RoleInitEquipData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // class_id_ is always written, even when it is 0.
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A skill of a role and the op that plays it.
/// </summary>
public class RoleSkillData : TBase
{
    /// <summary>
    /// Skill id, field 1 (I32).
    /// </summary>
    public int id_ = 0;
    /// <summary>
    /// Kept as sbyte, so it ranges from -128 to 127, and it goes on the wire as a Thrift Byte
    /// (field 2). A value above 127 cannot be stored here.
    /// </summary>
    public sbyte op_type_ = 0;

    public RoleSkillData()
    {
    }

    public RoleSkillData(RoleSkillData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies both value fields; RoleCfgData.Clone calls this once per skill_datas_ entry on a
    /// fresh instance.
    /// </summary>
    public void Clone(RoleSkillData src)
    {
        id_ = src.id_;
        op_type_ = src.op_type_;
    }

    /// <summary>
    /// Stores field 1 as I32 and field 2 as Byte; any other ID, or a known ID with another wire
    /// type, is skipped, and the field keeps its previous value.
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
                        id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Byte) {
                        // ReadByte yields an sbyte, which is stored directly without a cast.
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
    /// Writes id_ and op_type_ as fields 1 and 2, then Stop. The Byte type set here must match the
    /// Byte check in Read, or op_type_ would be skipped on the way back.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RoleSkillData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(id_);
        oprot.WriteFieldEnd();
        field.Name = "op_type_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // WriteByte takes the sbyte as it is, so -1 goes out and comes back as -1.
        oprot.WriteByte(op_type_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 角色配置: a role's AI, scale, model, its spawn/switch/summon skills, starting equipment and skills.
/// </summary>
public class RoleCfgData : TBase
{
    /// <summary>
    /// Role id, field 1. JobRoleCfg and ServantCfg store roles under their own map keys, and
    /// nothing here checks that the key matches this id.
    /// </summary>
    public int id_ = 0;
    /// <summary>
    /// AI id, field 2 (I32); 0 is both the default and the value left when the field is missing.
    /// </summary>
    public int ai_id_ = 0;
    /// <summary>
    /// Scale kept as float and sent as double (field 3); a wire value of 1.2 reads back as
    /// 1.20000005f.
    /// </summary>
    public float scale_ = 0f;
    /// <summary>
    /// Created up front because Clone and Read fill this instance in place instead of replacing it.
    /// If it is set to null, both Clone and Read throw NullReferenceException, while Write simply
    /// leaves field 4 out.
    /// </summary>
    public RoleMiscData misc_data_ = new RoleMiscData();
    /// <summary>
    /// Fields 5, 6 and 7 are three independent skill ids, each an I32 written on every Write.
    /// </summary>
    public int spawn_skill_id_ = 0;
    public int switch_skill_id_ = 0;
    public int summon_skill_id_ = 0;
    /// <summary>
    /// Replaced by a new list on each Clone and on each Read that finds field 8, so a caller
    /// holding the old list does not see later entries.
    /// </summary>
    public List<RoleInitEquipData> init_equips_ = new List<RoleInitEquipData>();
    /// <summary>
    /// Rebuilt the same way as init_equips_, from field 9; its entries are RoleSkillData structs,
    /// each read and written through its own methods.
    /// </summary>
    public List<RoleSkillData> skill_datas_ = new List<RoleSkillData>();

    public RoleCfgData()
    {
    }

    public RoleCfgData(RoleCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: value fields are copied, misc_data_ is copied into the existing instance, and
    /// both lists are rebuilt with a fresh copy of each entry, so editing the copy never touches
    /// src. src.init_equips_ and src.skill_datas_ must not be null, since their Count is read.
    /// </summary>
    public void Clone(RoleCfgData src)
    {
        id_ = src.id_;
        ai_id_ = src.ai_id_;
        scale_ = src.scale_;
        // Copies into this object's own misc_data_; the reference itself is kept, so anyone
        // holding it sees the new values.
        misc_data_.Clone(src.misc_data_);
        spawn_skill_id_ = src.spawn_skill_id_;
        switch_skill_id_ = src.switch_skill_id_;
        summon_skill_id_ = src.summon_skill_id_;
        // A new list rather than Clear, so a list that was earlier handed to other code keeps its
        // own contents.
        init_equips_ = new List<RoleInitEquipData>();
        for(int __idx_1 = 0; __idx_1 < src.init_equips_.Count; __idx_1++)
        {
            RoleInitEquipData __elem_1;
            __elem_1 = new RoleInitEquipData();
            // Each entry is copied into a new RoleInitEquipData; a null entry in src throws inside
            // Clone, which reads src.class_id_.
            __elem_1.Clone(src.init_equips_[__idx_1]);
            init_equips_.Add(__elem_1);
        }
        // Built in the same way for skills, keeping src's order: the copy's index 0 is src's index
        // 0.
        skill_datas_ = new List<RoleSkillData>();
        for(int __idx_2 = 0; __idx_2 < src.skill_datas_.Count; __idx_2++)
        {
            RoleSkillData __elem_2;
            __elem_2 = new RoleSkillData();
            __elem_2.Clone(src.skill_datas_[__idx_2]);
            skill_datas_.Add(__elem_2);
        }
    }

    /// <summary>
    /// Reads the nine fields by ID: the nested struct at 4 goes into misc_data_ in place, and the
    /// lists at 8 and 9 are rebuilt from each header's count. Example: field 8 with a list header
    /// of count 2 gives a new init_equips_ holding two RoleInitEquipData, each filled by its own
    /// Read.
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
                        id_ = iprot.ReadI32();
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
                    if (field.Type == TType.Double) {
                        // The double is narrowed to float like the other float fields here.
                        scale_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Struct) {
                        // Read in place: a field the nested struct does not carry keeps
                        // misc_data_'s earlier value instead of going back to zero.
                        misc_data_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        spawn_skill_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        switch_skill_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32) {
                        summon_skill_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.List) {
                        // The old list is dropped before reading, so if field 8 appears twice in
                        // one struct, only the second copy survives.
                        init_equips_ = new List<RoleInitEquipData>();
                        TList _list_3 = iprot.ReadListBegin();
                        // Only the header's Count drives the loop; a count of 0 leaves an empty
                        // list, and the elements are read one after another in wire order.
                        for(int _i_3 = 0; _i_3 < _list_3.Count; _i_3++)
                        {
                            RoleInitEquipData _elem_3;
                            _elem_3 = new RoleInitEquipData();
                            // Each element is a full struct with its own Stop marker, so the
                            // element's Read returns exactly at the start of the next one.
                            _elem_3.Read(iprot);
                            init_equips_.Add(_elem_3);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.List) {
                        // Same rebuild as for init_equips_, but for skill_datas_ at field 9.
                        skill_datas_ = new List<RoleSkillData>();
                        TList _list_4 = iprot.ReadListBegin();
                        for(int _i_4 = 0; _i_4 < _list_4.Count; _i_4++)
                        {
                            RoleSkillData _elem_4;
                            _elem_4 = new RoleSkillData();
                            _elem_4.Read(iprot);
                            skill_datas_.Add(_elem_4);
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
    /// Always writes the value fields and writes the reference fields 4, 8 and 9 only when they are
    /// not null. A null list is left out entirely, so a reader keeps its own default empty list
    /// rather than seeing a zero count.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RoleCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(id_);
        oprot.WriteFieldEnd();
        field.Name = "ai_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_id_);
        oprot.WriteFieldEnd();
        field.Name = "scale_";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(scale_);
        oprot.WriteFieldEnd();
        // With misc_data_ null, field 4 is skipped; a reader then keeps its default RoleMiscData
        // of zeros.
        if (misc_data_ != null) {
            field.Name = "misc_data_";
            field.Type = TType.Struct;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            misc_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "spawn_skill_id_";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(spawn_skill_id_);
        oprot.WriteFieldEnd();
        field.Name = "switch_skill_id_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(switch_skill_id_);
        oprot.WriteFieldEnd();
        field.Name = "summon_skill_id_";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(summon_skill_id_);
        oprot.WriteFieldEnd();
        // The null check is the only thing that separates "no list" from "empty list" on the wire:
        // an empty list is still written, with count 0.
        if (init_equips_ != null) {
            field.Name = "init_equips_";
            field.Type = TType.List;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            // The header's count must equal the number of structs that follow, and both come from
            // init_equips_.Count here.
            oprot.WriteListBegin(new TList(TType.Struct, init_equips_.Count));
            for(int __idx_5 = 0; __idx_5 < init_equips_.Count; __idx_5++)
            {
                // A null entry in the list throws here, since Write is called on it.
                init_equips_[__idx_5].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (skill_datas_ != null) {
            field.Name = "skill_datas_";
            field.Type = TType.List;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, skill_datas_.Count));
            for(int __idx_6 = 0; __idx_6 < skill_datas_.Count; __idx_6++)
            {
                skill_datas_[__idx_6].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        // Ends the RoleCfgData struct. For a ServantRoleCfgData, this Stop is followed by a second
        // struct that the override writes.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant's role: the RoleCfgData part, then the AI it uses while it assists.
/// </summary>
public class ServantRoleCfgData : RoleCfgData
{
    /// <summary>
    /// The extra field of the servant form. It travels in a second struct of its own, as field 1
    /// there, not next to the inherited fields.
    /// </summary>
    public int assist_ai_id_ = 0;

    /// <summary>
    /// The base constructor runs first, so misc_data_ and both lists already exist when this body
    /// runs.
    /// </summary>
    public ServantRoleCfgData()
    {
    }

    /// <summary>
    /// Calls the ServantRoleCfgData overload of Clone, so the inherited part and assist_ai_id_ are
    /// both copied.
    /// </summary>
    public ServantRoleCfgData(ServantRoleCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Overloads rather than overrides RoleCfgData.Clone. A call made through a RoleCfgData
    /// reference binds to the base method and leaves assist_ai_id_ alone.
    /// </summary>
    public void Clone(ServantRoleCfgData src)
    {
        // src is accepted as a RoleCfgData; the inherited lists are rebuilt before the servant
        // field is set.
        base.Clone(src);
        assist_ai_id_ = src.assist_ai_id_;
    }

    /// <summary>
    /// Takes two structs in a row: base.Read consumes the whole RoleCfgData struct up to its Stop,
    /// and then a second struct is opened here whose field 1 is assist_ai_id_. Write emits the same
    /// two structs in the same order, so the two must stay in step.
    /// </summary>
    public override void Read(TProtocol iprot)
    {
        // Must come first, because the inherited struct comes before the servant struct on the
        // wire.
        base.Read(iprot);
        TField field;
        // Opens the second struct; if the stream holds only a plain RoleCfgData, the next bytes
        // belong to whatever follows and are read as this struct's fields.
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
                // ID 1 here belongs to the second struct, so it does not clash with the inherited
                // id_, which also uses ID 1 inside the first struct.
                case 1:
                    if (field.Type == TType.I32) {
                        assist_ai_id_ = iprot.ReadI32();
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
        // Closes the second struct, so the caller, such as ServantCfg.Read, continues from the end
        // of both.
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the RoleCfgData struct through base.Write, then a second struct holding only
    /// assist_ai_id_. A reader that uses plain RoleCfgData.Read stops after the first struct and
    /// leaves the second unread in the stream.
    /// </summary>
    public override void Write(TProtocol oprot)
    {
        // The virtual call goes to RoleCfgData.Write, not back here, because it is made with base.
        base.Write(oprot);
        TStruct struc = new TStruct("ServantRoleCfgData");
        // A separate TStruct named ServantRoleCfgData, with its own field numbering starting at 1.
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "assist_ai_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(assist_ai_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The role of each job.
/// </summary>
public class JobRoleCfg : TBase
{
    /// <summary>
    /// Roles keyed by an sbyte job value, from -128 to 127, carried as a Thrift Byte. The values
    /// are plain RoleCfgData, so no assist AI field is stored.
    /// </summary>
    public Map<sbyte, RoleCfgData> role_datas_ = new Map<sbyte, RoleCfgData>(0);

    public JobRoleCfg()
    {
    }

    public JobRoleCfg(JobRoleCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Makes a new map and copies each value through RoleCfgData.Clone under the same key; a null
    /// value in src throws inside Clone.
    /// </summary>
    public void Clone(JobRoleCfg src)
    {
        // A new map replaces the old one instead of clearing it, so the old map, if shared, is
        // left intact.
        role_datas_ = new Map<sbyte, RoleCfgData>(0);
        Map<sbyte, RoleCfgData>.Enumerator __pos_7 = src.role_datas_.GetEnumerator();
        while(__pos_7.MoveNext())
        {
            RoleCfgData __value_7;
            __value_7 = new RoleCfgData();
            // Each value is a fresh RoleCfgData, so editing the copy's roles never reaches src.
            __value_7.Clone(__pos_7.Current.Value);
            role_datas_[__pos_7.Current.Key] = __value_7;
        }
    }

    /// <summary>
    /// Reads field 1 as a map: a new map is created, Reset is given the header count, and that many
    /// key/value pairs are read, each key as a Byte and each value as a full RoleCfgData struct.
    /// Other field IDs are skipped.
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
                        // The old map is dropped first, so only entries from this read remain.
                        role_datas_ = new Map<sbyte, RoleCfgData>(0);
                        TMap _map_8 = iprot.ReadMapBegin();
                        // Reset receives the count from the map header before any pair is read; a
                        // count of 0 leaves the map empty and the loop does not run.
                        role_datas_.Reset(_map_8.Count);
                        for(int _i_8 = 0; _i_8 < _map_8.Count; _i_8++)
                        {
                            sbyte _key_8;
                            RoleCfgData _val_8;
                            // Key before value: Write puts each key's byte just before its struct,
                            // and the reads must follow that order.
                            _key_8 = iprot.ReadByte();
                            _val_8 = new RoleCfgData();
                            // The value is read with RoleCfgData.Read, which stops at that
                            // struct's own Stop marker.
                            _val_8.Read(iprot);
                            role_datas_[_key_8] = _val_8;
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
    /// Writes the map header (Byte keys, Struct values, entry count) and then each pair in the
    /// order the Map enumerator yields it. Read does not depend on that order.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("JobRoleCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (role_datas_ != null) {
            field.Name = "role_datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The count in the header is role_datas_.Count at this moment, and the loop below
            // writes that many pairs.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, role_datas_.Count));
            Map<sbyte, RoleCfgData>.Enumerator __pos_9 = role_datas_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                // The key goes out first, as a single Byte.
                oprot.WriteByte(__pos_9.Current.Key);
                __pos_9.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A model: its id and skin prefab path.
/// </summary>
public class RoleResCfgData : TBase
{
    /// <summary>
    /// Model id, field 1 (I32).
    /// </summary>
    public int res_id_ = 0;
    /// <summary>
    /// Starts as an empty string. It is read with ReadString when field 2 arrives as String.
    /// </summary>
    public string skin_path_ = "";

    public RoleResCfgData()
    {
    }

    public RoleResCfgData(RoleResCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Strings are immutable, so sharing skin_path_ with src has the same effect as copying it.
    /// </summary>
    public void Clone(RoleResCfgData src)
    {
        res_id_ = src.res_id_;
        skin_path_ = src.skin_path_;
    }

    /// <summary>
    /// Keeps field 1 as I32 and field 2 as String; anything else is skipped.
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
                        res_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        // The read string replaces the previous value.
                        skin_path_ = iprot.ReadString();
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
    /// res_id_ is always written. skin_path_ is written only when it is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RoleResCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "res_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(res_id_);
        oprot.WriteFieldEnd();
        // A null skin_path_ leaves field 2 out; a reader then keeps its default empty string, so
        // null comes back as "".
        if (skin_path_ != null) {
            field.Name = "skin_path_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(skin_path_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Models by id.
/// </summary>
public class RoleResCfg : TBase
{
    /// <summary>
    /// Models keyed by int. The key and the value's res_id_ are stored separately, and nothing here
    /// makes them agree.
    /// </summary>
    public Map<int, RoleResCfgData> res_datas_ = new Map<int, RoleResCfgData>(0);

    public RoleResCfg()
    {
    }

    public RoleResCfg(RoleResCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map with a fresh RoleResCfgData per key; skin paths are shared as immutable
    /// strings.
    /// </summary>
    public void Clone(RoleResCfg src)
    {
        res_datas_ = new Map<int, RoleResCfgData>(0);
        Map<int, RoleResCfgData>.Enumerator __pos_10 = src.res_datas_.GetEnumerator();
        while(__pos_10.MoveNext())
        {
            RoleResCfgData __value_10;
            __value_10 = new RoleResCfgData();
            __value_10.Clone(__pos_10.Current.Value);
            res_datas_[__pos_10.Current.Key] = __value_10;
        }
    }

    /// <summary>
    /// Reads field 1 as a map of I32 keys to RoleResCfgData structs; a map of another type, or any
    /// other field, is skipped.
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
                        // The previous map is replaced, not merged into.
                        res_datas_ = new Map<int, RoleResCfgData>(0);
                        TMap _map_11 = iprot.ReadMapBegin();
                        res_datas_.Reset(_map_11.Count);
                        for(int _i_11 = 0; _i_11 < _map_11.Count; _i_11++)
                        {
                            int _key_11;
                            RoleResCfgData _val_11;
                            // Keys are 32-bit, matching the WriteI32 in Write.
                            _key_11 = iprot.ReadI32();
                            _val_11 = new RoleResCfgData();
                            _val_11.Read(iprot);
                            res_datas_[_key_11] = _val_11;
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
    /// Writes the header with I32 keys and Struct values, then each key followed by its struct. A
    /// null map writes no field 1 at all.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RoleResCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (res_datas_ != null) {
            field.Name = "res_datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header's entry count is taken from res_datas_.Count.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, res_datas_.Count));
            Map<int, RoleResCfgData>.Enumerator __pos_12 = res_datas_.GetEnumerator();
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
/// A job's attributes.
/// </summary>
public class JobAttrCfgData : TBase
{
    /// <summary>
    /// A double in memory and on the wire, so it is not narrowed the way the float fields are.
    /// </summary>
    public double floating_atk_ = 0.0;

    public JobAttrCfgData()
    {
    }

    public JobAttrCfgData(JobAttrCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// One value to copy; JobAttrCfg.Clone calls this on a fresh instance per job.
    /// </summary>
    public void Clone(JobAttrCfgData src)
    {
        floating_atk_ = src.floating_atk_;
    }

    /// <summary>
    /// Stores field 1 only when it arrives as Double; a missing field leaves 0.0.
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
                        // No cast is needed, unlike the float fields elsewhere.
                        floating_atk_ = iprot.ReadDouble();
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
    /// Writes floating_atk_ as field 1, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("JobAttrCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "floating_atk_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(floating_atk_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Attributes by job.
/// </summary>
public class JobAttrCfg : TBase
{
    /// <summary>
    /// Attributes keyed by an sbyte job value, carried as a Byte.
    /// </summary>
    public Map<sbyte, JobAttrCfgData> job_attrs_ = new Map<sbyte, JobAttrCfgData>(0);

    public JobAttrCfg()
    {
    }

    public JobAttrCfg(JobAttrCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies each JobAttrCfgData into a new instance under the same key.
    /// </summary>
    public void Clone(JobAttrCfg src)
    {
        job_attrs_ = new Map<sbyte, JobAttrCfgData>(0);
        Map<sbyte, JobAttrCfgData>.Enumerator __pos_13 = src.job_attrs_.GetEnumerator();
        while(__pos_13.MoveNext())
        {
            JobAttrCfgData __value_13;
            __value_13 = new JobAttrCfgData();
            __value_13.Clone(__pos_13.Current.Value);
            job_attrs_[__pos_13.Current.Key] = __value_13;
        }
    }

    /// <summary>
    /// Reads a map of Byte keys to JobAttrCfgData structs from field 1. With a header count of 3,
    /// three key/struct pairs are read and stored.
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
                        job_attrs_ = new Map<sbyte, JobAttrCfgData>(0);
                        TMap _map_14 = iprot.ReadMapBegin();
                        job_attrs_.Reset(_map_14.Count);
                        for(int _i_14 = 0; _i_14 < _map_14.Count; _i_14++)
                        {
                            sbyte _key_14;
                            JobAttrCfgData _val_14;
                            // The sbyte key is read first, before the value's struct.
                            _key_14 = iprot.ReadByte();
                            _val_14 = new JobAttrCfgData();
                            _val_14.Read(iprot);
                            job_attrs_[_key_14] = _val_14;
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
    /// Writes the Byte/Struct map header and then each job's key and record; a null map is left
    /// out.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("JobAttrCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (job_attrs_ != null) {
            field.Name = "job_attrs_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, job_attrs_.Count));
            Map<sbyte, JobAttrCfgData>.Enumerator __pos_15 = job_attrs_.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteByte(__pos_15.Current.Key);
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
/// Servant rules: switch and assist cooldowns (s), assist uses, assist attribute rate, HP rate by grade.
/// </summary>
public class ServantMiscCfg : TBase
{
    /// <summary>
    /// Seconds per the summary, held as float and carried as a double at field 1; a wire value of
    /// 2.5 reads back exactly, since 2.5 fits a float.
    /// </summary>
    public float fight_out_cd_ = 0f;
    public float assist_out_cd_ = 0f;
    /// <summary>
    /// A short read with ReadI16, so values range from -32768 to 32767.
    /// </summary>
    public short assist_skill_max_play_ = 0;
    /// <summary>
    /// Fields 4 and 5 are doubles kept as doubles, with no narrowing.
    /// </summary>
    public double assist_attr_rate_ = 0.0;
    public double servant_grade_hp_rate_ = 0.0;
    public int train_item_classid_ = 0;
    public short train_item_count_ = 0;
    public int reset_train_item_classid_ = 0;
    public int strengthen_train_cost_ = 0;
    public double strengthen_train_rate_ = 0.0;
    public double breakthrough_const_ = 0.0;
    /// <summary>
    /// A list of ints carried as I32 elements at field 12. It is replaced whole on each read of
    /// that field.
    /// </summary>
    public List<int> servant_quality_expr_ = new List<int>();
    /// <summary>
    /// Field 20, float over double like the cooldowns.
    /// </summary>
    public float servant_grade_silver_cost_base_ = 0f;
    public short max_servant_grade_ = 0;
    /// <summary>
    /// The last field, at ID 22. Its element type has its own Clone, Read and Write, which are the
    /// only members used here.
    /// </summary>
    public List<ServantTransPowerData> servant_transpower_data = new List<ServantTransPowerData>();

    public ServantMiscCfg()
    {
    }

    public ServantMiscCfg(ServantMiscCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the scalars and rebuilds both lists: the int list element by element by value, and
    /// the transpower list with a fresh element per entry, each filled by its Clone. Both source
    /// lists must not be null, since their Count is read.
    /// </summary>
    public void Clone(ServantMiscCfg src)
    {
        fight_out_cd_ = src.fight_out_cd_;
        assist_out_cd_ = src.assist_out_cd_;
        assist_skill_max_play_ = src.assist_skill_max_play_;
        assist_attr_rate_ = src.assist_attr_rate_;
        servant_grade_hp_rate_ = src.servant_grade_hp_rate_;
        train_item_classid_ = src.train_item_classid_;
        train_item_count_ = src.train_item_count_;
        reset_train_item_classid_ = src.reset_train_item_classid_;
        strengthen_train_cost_ = src.strengthen_train_cost_;
        strengthen_train_rate_ = src.strengthen_train_rate_;
        breakthrough_const_ = src.breakthrough_const_;
        // Ints are value types, so copying each one makes a list that shares nothing with src.
        servant_quality_expr_ = new List<int>();
        for(int __idx_901 = 0; __idx_901 < src.servant_quality_expr_.Count; __idx_901++)
        {
            int __elem_901;
            __elem_901 = src.servant_quality_expr_[__idx_901];
            servant_quality_expr_.Add(__elem_901);
        }
        servant_grade_silver_cost_base_ = src.servant_grade_silver_cost_base_;
        max_servant_grade_ = src.max_servant_grade_;
        // The loop index is declared again with the same name; each for statement has its own
        // scope, so the two do not clash.
        servant_transpower_data = new List<ServantTransPowerData>();
        for(int __idx_901 = 0; __idx_901 < src.servant_transpower_data.Count; __idx_901++)
        {
            ServantTransPowerData __elem_901;
            __elem_901 = new ServantTransPowerData();
            // A null entry in src's list would throw inside the element's Clone.
            __elem_901.Clone(src.servant_transpower_data[__idx_901]);
            servant_transpower_data.Add(__elem_901);
        }
    }

    /// <summary>
    /// Reads IDs 1 to 12 and 20 to 22 by type. IDs 13 to 19 have no case, so any such field goes to
    /// the default branch and is skipped.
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
                        // Narrowed to float; a cooldown written as 0.3 reads back as 0.300000012f.
                        fight_out_cd_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Double) {
                        assist_out_cd_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I16) {
                        // An I16 field; a value outside the short range cannot be carried here.
                        assist_skill_max_play_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Double) {
                        assist_attr_rate_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Double) {
                        servant_grade_hp_rate_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        train_item_classid_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I16) {
                        train_item_count_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I32) {
                        reset_train_item_classid_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.I32) {
                        strengthen_train_cost_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.Double) {
                        strengthen_train_rate_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.Double) {
                        breakthrough_const_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.List) {
                        // A new list first, so the ints of an earlier read are not kept.
                        servant_quality_expr_ = new List<int>();
                        TList _list_902 = iprot.ReadListBegin();
                        for(int _i_902 = 0; _i_902 < _list_902.Count; _i_902++)
                        {
                            int _elem_902;
                            // Each element is read as I32, matching the element type that Write
                            // puts in the list header.
                            _elem_902 = iprot.ReadI32();
                            servant_quality_expr_.Add(_elem_902);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // The jump from 12 to 20 matches Write, which also uses 20 for this field.
                case 20:
                    if (field.Type == TType.Double) {
                        servant_grade_silver_cost_base_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 21:
                    if (field.Type == TType.I16) {
                        max_servant_grade_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 22:
                    if (field.Type == TType.List) {
                        // Rebuilt from scratch like the int list, with a new element struct per
                        // entry.
                        servant_transpower_data = new List<ServantTransPowerData>();
                        TList _list_902 = iprot.ReadListBegin();
                        for(int _i_902 = 0; _i_902 < _list_902.Count; _i_902++)
                        {
                            ServantTransPowerData _elem_902;
                            _elem_902 = new ServantTransPowerData();
                            // Each element's Read consumes one struct up to its own Stop.
                            _elem_902.Read(iprot);
                            servant_transpower_data.Add(_elem_902);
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
    /// Writes every value field and both lists when they are not null, in ID order 1 to 12, then
    /// 20, 21 and 22, and ends with Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantMiscCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "fight_out_cd_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(fight_out_cd_);
        oprot.WriteFieldEnd();
        field.Name = "assist_out_cd_";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(assist_out_cd_);
        oprot.WriteFieldEnd();
        field.Name = "assist_skill_max_play_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(assist_skill_max_play_);
        oprot.WriteFieldEnd();
        field.Name = "assist_attr_rate_";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(assist_attr_rate_);
        oprot.WriteFieldEnd();
        field.Name = "servant_grade_hp_rate_";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(servant_grade_hp_rate_);
        oprot.WriteFieldEnd();
        field.Name = "train_item_classid_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(train_item_classid_);
        oprot.WriteFieldEnd();
        field.Name = "train_item_count_";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(train_item_count_);
        oprot.WriteFieldEnd();
        field.Name = "reset_train_item_classid_";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(reset_train_item_classid_);
        oprot.WriteFieldEnd();
        field.Name = "strengthen_train_cost_";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(strengthen_train_cost_);
        oprot.WriteFieldEnd();
        field.Name = "strengthen_train_rate_";
        field.Type = TType.Double;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(strengthen_train_rate_);
        oprot.WriteFieldEnd();
        field.Name = "breakthrough_const_";
        field.Type = TType.Double;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(breakthrough_const_);
        oprot.WriteFieldEnd();
        // A null list writes no field 12, so a reader keeps its empty default.
        if (servant_quality_expr_ != null) {
            field.Name = "servant_quality_expr_";
            field.Type = TType.List;
            field.ID = 12;
            oprot.WriteFieldBegin(field);
            // The header says I32 elements, and each element is written with WriteI32 to match
            // Read's ReadI32 loop.
            oprot.WriteListBegin(new TList(TType.I32, servant_quality_expr_.Count));
            for(int __idx_903 = 0; __idx_903 < servant_quality_expr_.Count; __idx_903++)
            {
                oprot.WriteI32(servant_quality_expr_[__idx_903]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        // Field 20 comes right after 12; the IDs in between are not used.
        field.Name = "servant_grade_silver_cost_base_";
        field.Type = TType.Double;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(servant_grade_silver_cost_base_);
        oprot.WriteFieldEnd();
        field.Name = "max_servant_grade_";
        field.Type = TType.I16;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(max_servant_grade_);
        oprot.WriteFieldEnd();
        // The struct list at field 22 is written only when not null, each element through its own
        // Write.
        if (servant_transpower_data != null) {
            field.Name = "servant_transpower_data";
            field.Type = TType.List;
            field.ID = 22;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, servant_transpower_data.Count));
            for(int __idx_903 = 0; __idx_903 < servant_transpower_data.Count; __idx_903++)
            {
                servant_transpower_data[__idx_903].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant class's description and feature texts.
/// </summary>
public class ServantExtraDetail : TBase
{
    /// <summary>
    /// Both texts start empty. Write sends each one only when it is not null.
    /// </summary>
    public string description_ = "";
    public string feature_ = "";

    public ServantExtraDetail()
    {
    }

    public ServantExtraDetail(ServantExtraDetail src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies both string references; strings are immutable, so the copy is independent in effect.
    /// </summary>
    public void Clone(ServantExtraDetail src)
    {
        description_ = src.description_;
        feature_ = src.feature_;
    }

    /// <summary>
    /// Keeps fields 1 and 2 when they arrive as String; ServantAttrCfg.Read calls this on its
    /// existing extra_detail_, so a missing field leaves the old text.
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
                        description_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        feature_ = iprot.ReadString();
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
    /// Writes description_ and feature_ as fields 1 and 2 when not null, then Stop; with both null,
    /// only the Stop is written.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantExtraDetail");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null description_ is left out, and the reader then keeps "".
        if (description_ != null) {
            field.Name = "description_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(description_);
            oprot.WriteFieldEnd();
        }
        if (feature_ != null) {
            field.Name = "feature_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(feature_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant class: its job, attack spread, role, its attack, defence and HP, and its portrait.
/// </summary>
public class ServantAttrCfg : TBase
{
    /// <summary>
    /// Job as an sbyte, field 1 (Byte).
    /// </summary>
    public sbyte job_ = 0;
    /// <summary>
    /// A double kept at full precision, field 2.
    /// </summary>
    public double floating_atk_ = 0.0;
    public int role_id_ = 0;
    public int atk_ = 0;
    public int def_ = 0;
    public int hp_ = 0;
    public int portrait_id_ = 0;
    /// <summary>
    /// Name text, field 8; Write leaves it out when null, and a reader then keeps "".
    /// </summary>
    public string name_ = "";
    /// <summary>
    /// Quality as an sbyte, field 9.
    /// </summary>
    public sbyte quality_ = 0;
    /// <summary>
    /// Created up front, because Clone and Read fill this instance in place; setting it to null
    /// makes both throw, while Write just leaves field 10 out.
    /// </summary>
    public ServantExtraDetail extra_detail_ = new ServantExtraDetail();
    public double train_growing_atk_ = 0.0;
    public double train_growing_def_ = 0.0;
    public double train_growing_hp_ = 0.0;
    /// <summary>
    /// This name has no trailing underscore; it is used as it stands, as field 14.
    /// </summary>
    public int fragment_item_id = 0;
    /// <summary>
    /// A short, carried as I16 at field 20.
    /// </summary>
    public short class_id_ = 0;
    public int expend_covenant_ = 0;
    /// <summary>
    /// Carried as field 25, while the two that follow use 22 and 23; Read and Write both use 25 for
    /// it, so the two sides agree.
    /// </summary>
    public double growing_atk_ = 0.0;
    public double growing_def_ = 0.0;
    public double growing_hp_ = 0.0;

    public ServantAttrCfg()
    {
    }

    public ServantAttrCfg(ServantAttrCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all nineteen fields; extra_detail_ is copied into the existing instance, and name_ is
    /// shared as an immutable string.
    /// </summary>
    public void Clone(ServantAttrCfg src)
    {
        job_ = src.job_;
        floating_atk_ = src.floating_atk_;
        role_id_ = src.role_id_;
        atk_ = src.atk_;
        def_ = src.def_;
        hp_ = src.hp_;
        portrait_id_ = src.portrait_id_;
        name_ = src.name_;
        quality_ = src.quality_;
        // Calls ServantExtraDetail.Clone, so this object's extra_detail_ reference does not
        // change.
        extra_detail_.Clone(src.extra_detail_);
        train_growing_atk_ = src.train_growing_atk_;
        train_growing_def_ = src.train_growing_def_;
        train_growing_hp_ = src.train_growing_hp_;
        fragment_item_id = src.fragment_item_id;
        class_id_ = src.class_id_;
        expend_covenant_ = src.expend_covenant_;
        growing_atk_ = src.growing_atk_;
        growing_def_ = src.growing_def_;
        growing_hp_ = src.growing_hp_;
    }

    /// <summary>
    /// Reads fields 1 to 14, 20, 21, 22, 23 and 25 by type; IDs 15 to 19 and 24 are skipped. The
    /// order of the cases has no effect, since matching is by ID.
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
                        job_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Double) {
                        floating_atk_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        role_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        atk_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        def_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32) {
                        portrait_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.String) {
                        name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.Byte) {
                        quality_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.Struct) {
                        // Read in place into extra_detail_, so texts missing from the nested
                        // struct keep their earlier values.
                        extra_detail_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.Double) {
                        train_growing_atk_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.Double) {
                        train_growing_def_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 13:
                    if (field.Type == TType.Double) {
                        train_growing_hp_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 14:
                    if (field.Type == TType.I32) {
                        fragment_item_id = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // An I16 read straight into a short, with no cast.
                case 20:
                    if (field.Type == TType.I16) {
                        class_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 21:
                    if (field.Type == TType.I32) {
                        expend_covenant_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Listed before 22 and 23 but matched only by ID, so the order of the switch cases
                // does not matter.
                case 25:
                    if (field.Type == TType.Double) {
                        growing_atk_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 22:
                    if (field.Type == TType.Double) {
                        growing_def_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 23:
                    if (field.Type == TType.Double) {
                        growing_hp_ = iprot.ReadDouble();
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
    /// Writes fields 1 to 14, 20 and 21, then 25, 22 and 23, and ends with Stop. The reader matches
    /// by ID, so the order on the wire has no effect.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantAttrCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "job_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(job_);
        oprot.WriteFieldEnd();
        field.Name = "floating_atk_";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(floating_atk_);
        oprot.WriteFieldEnd();
        field.Name = "role_id_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(role_id_);
        oprot.WriteFieldEnd();
        field.Name = "atk_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(atk_);
        oprot.WriteFieldEnd();
        field.Name = "def_";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(def_);
        oprot.WriteFieldEnd();
        field.Name = "hp_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_);
        oprot.WriteFieldEnd();
        field.Name = "portrait_id_";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(portrait_id_);
        oprot.WriteFieldEnd();
        // name_ is skipped when null; quality_ right after is always written.
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "quality_";
        field.Type = TType.Byte;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(quality_);
        oprot.WriteFieldEnd();
        // A null extra_detail_ drops field 10; a reader then keeps an empty ServantExtraDetail.
        if (extra_detail_ != null) {
            field.Name = "extra_detail_";
            field.Type = TType.Struct;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            extra_detail_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "train_growing_atk_";
        field.Type = TType.Double;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(train_growing_atk_);
        oprot.WriteFieldEnd();
        field.Name = "train_growing_def_";
        field.Type = TType.Double;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(train_growing_def_);
        oprot.WriteFieldEnd();
        field.Name = "train_growing_hp_";
        field.Type = TType.Double;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(train_growing_hp_);
        oprot.WriteFieldEnd();
        field.Name = "fragment_item_id";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(fragment_item_id);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "expend_covenant_";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(expend_covenant_);
        oprot.WriteFieldEnd();
        // ID 25 is written before 22 and 23, the same IDs that Read expects.
        field.Name = "growing_atk_";
        field.Type = TType.Double;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(growing_atk_);
        oprot.WriteFieldEnd();
        field.Name = "growing_def_";
        field.Type = TType.Double;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(growing_def_);
        oprot.WriteFieldEnd();
        field.Name = "growing_hp_";
        field.Type = TType.Double;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(growing_hp_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The HP bonus (ten-thousandths) of a star tier.
/// </summary>
public class ServantInheritanceData : TBase
{
    /// <summary>
    /// An int rate, field 1 (I32).
    /// </summary>
    public int hp_rate_ = 0;
    /// <summary>
    /// A 64-bit value carried as I64, the only long field among these records.
    /// </summary>
    public long expr_ = 0L;
    /// <summary>
    /// An int cost, field 3.
    /// </summary>
    public int cost_ = 0;
    /// <summary>
    /// Both keys and values are sbyte, each carried as a Thrift Byte at field 4.
    /// </summary>
    public Map<sbyte, sbyte> enable_talent_ = new Map<sbyte, sbyte>(0);

    public ServantInheritanceData()
    {
    }

    public ServantInheritanceData(ServantInheritanceData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the three numbers and builds a new map, copying each sbyte value directly, since both
    /// keys and values are value types.
    /// </summary>
    public void Clone(ServantInheritanceData src)
    {
        hp_rate_ = src.hp_rate_;
        expr_ = src.expr_;
        cost_ = src.cost_;
        // A new map replaces the old one, so an earlier map shared elsewhere keeps its entries.
        enable_talent_ = new Map<sbyte, sbyte>(0);
        Map<sbyte, sbyte>.Enumerator __pos_904 = src.enable_talent_.GetEnumerator();
        while(__pos_904.MoveNext())
        {
            sbyte __value_904;
            __value_904 = __pos_904.Current.Value;
            enable_talent_[__pos_904.Current.Key] = __value_904;
        }
    }

    /// <summary>
    /// Reads fields 1 to 4 by type; the map at 4 is rebuilt from its header count.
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
                        hp_rate_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        // ReadI64 fills the long with no narrowing.
                        expr_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        cost_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    // The old enable_talent_ is replaced, not merged into, when field 4 arrives.
                    if (field.Type == TType.Map) {
                        enable_talent_ = new Map<sbyte, sbyte>(0);
                        TMap _map_905 = iprot.ReadMapBegin();
                        enable_talent_.Reset(_map_905.Count);
                        for(int _i_905 = 0; _i_905 < _map_905.Count; _i_905++)
                        {
                            sbyte _key_905;
                            sbyte _val_905;
                            // Each entry is two single bytes, key then value, in the order that
                            // Write uses.
                            _key_905 = iprot.ReadByte();
                            _val_905 = iprot.ReadByte();
                            enable_talent_[_key_905] = _val_905;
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
    /// Writes hp_rate_, expr_ and cost_ always, and the map only when it is not null, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantInheritanceData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "hp_rate_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_rate_);
        oprot.WriteFieldEnd();
        field.Name = "expr_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(expr_);
        oprot.WriteFieldEnd();
        field.Name = "cost_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(cost_);
        oprot.WriteFieldEnd();
        if (enable_talent_ != null) {
            field.Name = "enable_talent_";
            field.Type = TType.Map;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            // Both the key and value types in the header are Byte, matching Read's two ReadByte
            // calls per entry.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Byte, enable_talent_.Count));
            Map<sbyte, sbyte>.Enumerator __pos_906 = enable_talent_.GetEnumerator();
            while(__pos_906.MoveNext())
            {
                oprot.WriteByte(__pos_906.Current.Key);
                oprot.WriteByte(__pos_906.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Star tiers by gradation.
/// </summary>
public class ServantInheritanceCfg : TBase
{
    /// <summary>
    /// A two-level lookup: the outer sbyte key picks an inner map whose sbyte keys pick a
    /// ServantInheritanceData. Example: servant_inheritance_[2][5] is the record stored under outer
    /// key 2 and inner key 5.
    /// </summary>
    public Map<sbyte, Map<sbyte, ServantInheritanceData>> servant_inheritance_ = new Map<sbyte, Map<sbyte, ServantInheritanceData>>(0);

    public ServantInheritanceCfg()
    {
    }

    public ServantInheritanceCfg(ServantInheritanceCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds both levels: a new inner map for each outer key, and a fresh record for each inner
    /// key, so no map or record is shared with src.
    /// </summary>
    public void Clone(ServantInheritanceCfg src)
    {
        servant_inheritance_ = new Map<sbyte, Map<sbyte, ServantInheritanceData>>(0);
        Map<sbyte, Map<sbyte, ServantInheritanceData>>.Enumerator __pos_16 = src.servant_inheritance_.GetEnumerator();
        while(__pos_16.MoveNext())
        {
            Map<sbyte, ServantInheritanceData> __value_16;
            // Each inner map is new, so changes to the copy's inner maps never reach src.
            __value_16 = new Map<sbyte, ServantInheritanceData>(0);
            Map<sbyte, ServantInheritanceData>.Enumerator __pos_17 = __pos_16.Current.Value.GetEnumerator();
            while(__pos_17.MoveNext())
            {
                ServantInheritanceData __value_17;
                __value_17 = new ServantInheritanceData();
                __value_17.Clone(__pos_17.Current.Value);
                __value_16[__pos_17.Current.Key] = __value_17;
            }
            servant_inheritance_[__pos_16.Current.Key] = __value_16;
        }
    }

    /// <summary>
    /// Reads a map of maps: for each outer entry it reads the Byte key, then an inner map header
    /// with its own count, that many pairs, and a ReadMapEnd, before the inner map is stored under
    /// the key.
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
                        servant_inheritance_ = new Map<sbyte, Map<sbyte, ServantInheritanceData>>(0);
                        TMap _map_18 = iprot.ReadMapBegin();
                        servant_inheritance_.Reset(_map_18.Count);
                        for(int _i_18 = 0; _i_18 < _map_18.Count; _i_18++)
                        {
                            sbyte _key_18;
                            Map<sbyte, ServantInheritanceData> _val_18;
                            // The outer key is read before the inner map header, matching Write's
                            // order.
                            _key_18 = iprot.ReadByte();
                            _val_18 = new Map<sbyte, ServantInheritanceData>(0);
                            // The inner header carries its own count; an inner count of 0 stores
                            // an empty inner map under the outer key.
                            TMap _map_19 = iprot.ReadMapBegin();
                            _val_18.Reset(_map_19.Count);
                            for(int _i_19 = 0; _i_19 < _map_19.Count; _i_19++)
                            {
                                sbyte _key_19;
                                ServantInheritanceData _val_19;
                                _key_19 = iprot.ReadByte();
                                _val_19 = new ServantInheritanceData();
                                _val_19.Read(iprot);
                                _val_18[_key_19] = _val_19;
                            }
                            // Closes the inner map before the next outer key is read; the nesting
                            // of Begin and End calls must mirror Write.
                            iprot.ReadMapEnd();
                            // The inner map is stored only after it is complete.
                            servant_inheritance_[_key_18] = _val_18;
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
    /// Writes the outer map header, declaring Map values, and then for each outer key a full inner
    /// map with its own header and end.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantInheritanceCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (servant_inheritance_ != null) {
            field.Name = "servant_inheritance_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The outer value type is Map, because each outer value is itself a map.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Map, servant_inheritance_.Count));
            Map<sbyte, Map<sbyte, ServantInheritanceData>>.Enumerator __pos_20 = servant_inheritance_.GetEnumerator();
            while(__pos_20.MoveNext())
            {
                oprot.WriteByte(__pos_20.Current.Key);
                // The inner header gives Byte keys, Struct values and that inner map's own count.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, __pos_20.Current.Value.Count));
                Map<sbyte, ServantInheritanceData>.Enumerator __pos_21 = __pos_20.Current.Value.GetEnumerator();
                while(__pos_21.MoveNext())
                {
                    oprot.WriteByte(__pos_21.Current.Key);
                    __pos_21.Current.Value.Write(oprot);
                }
                // Closes each inner map before the next outer key is written.
                oprot.WriteMapEnd();
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 副将配置: rules, roles by id, classes by id, star tiers.
/// </summary>
public class ServantCfg : TBase
{
    /// <summary>
    /// Created up front; Clone and Read fill it in place.
    /// </summary>
    public ServantMiscCfg servant_misc_cfg_ = new ServantMiscCfg();
    /// <summary>
    /// Keyed by int. Each value is a ServantRoleCfgData, so it is carried as the inherited role
    /// struct followed by the assist AI struct.
    /// </summary>
    public Map<int, ServantRoleCfgData> role_cfgs_ = new Map<int, ServantRoleCfgData>(0);
    /// <summary>
    /// Keyed by short, carried as I16.
    /// </summary>
    public Map<short, ServantAttrCfg> attr_base_cfgs_ = new Map<short, ServantAttrCfg>(0);
    public ServantInheritanceCfg servant_inheritance_ = new ServantInheritanceCfg();
    /// <summary>
    /// Given with a full namespace name; only its Clone, Read and Write are used here.
    /// </summary>
    public GameObj.Configs.ServantSeekHeroCfg servant_seek_hero_cfg_ = new GameObj.Configs.ServantSeekHeroCfg();
    /// <summary>
    /// Keyed by short at field 20, with each value read and written through its own methods.
    /// </summary>
    public Map<short, ServantRuneCfgData> servant_rune_limits_ = new Map<short, ServantRuneCfgData>(0);
    /// <summary>
    /// Field 21, filled in place like the other nested structs.
    /// </summary>
    public ServantGradeLevelUpCfg servant_grade_level_up_ = new ServantGradeLevelUpCfg();

    public ServantCfg()
    {
    }

    public ServantCfg(ServantCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep-copies the whole servant table: the nested structs at fields 1, 4, 5 and 21 are copied
    /// into the existing instances, and the three maps are rebuilt entry by entry.
    /// </summary>
    public void Clone(ServantCfg src)
    {
        // In-place copy; servant_misc_cfg_ must not be null.
        servant_misc_cfg_.Clone(src.servant_misc_cfg_);
        role_cfgs_ = new Map<int, ServantRoleCfgData>(0);
        Map<int, ServantRoleCfgData>.Enumerator __pos_22 = src.role_cfgs_.GetEnumerator();
        while(__pos_22.MoveNext())
        {
            ServantRoleCfgData __value_22;
            __value_22 = new ServantRoleCfgData();
            // Binds to ServantRoleCfgData.Clone, so assist_ai_id_ is copied along with the
            // inherited fields.
            __value_22.Clone(__pos_22.Current.Value);
            role_cfgs_[__pos_22.Current.Key] = __value_22;
        }
        attr_base_cfgs_ = new Map<short, ServantAttrCfg>(0);
        Map<short, ServantAttrCfg>.Enumerator __pos_23 = src.attr_base_cfgs_.GetEnumerator();
        while(__pos_23.MoveNext())
        {
            ServantAttrCfg __value_23;
            __value_23 = new ServantAttrCfg();
            __value_23.Clone(__pos_23.Current.Value);
            attr_base_cfgs_[__pos_23.Current.Key] = __value_23;
        }
        servant_inheritance_.Clone(src.servant_inheritance_);
        // Copied through its own Clone into the existing instance.
        servant_seek_hero_cfg_.Clone(src.servant_seek_hero_cfg_);
        servant_rune_limits_ = new Map<short, ServantRuneCfgData>(0);
        Map<short, ServantRuneCfgData>.Enumerator __pos_901 = src.servant_rune_limits_.GetEnumerator();
        while(__pos_901.MoveNext())
        {
            ServantRuneCfgData __value_901;
            __value_901 = new ServantRuneCfgData();
            __value_901.Clone(__pos_901.Current.Value);
            servant_rune_limits_[__pos_901.Current.Key] = __value_901;
        }
        servant_grade_level_up_.Clone(src.servant_grade_level_up_);
    }

    /// <summary>
    /// Reads fields 1 to 5, 20 and 21 by type. The nested structs are read in place, and each map
    /// is replaced by a new one built from its header count.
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
                    if (field.Type == TType.Struct) {
                        servant_misc_cfg_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        role_cfgs_ = new Map<int, ServantRoleCfgData>(0);
                        TMap _map_24 = iprot.ReadMapBegin();
                        role_cfgs_.Reset(_map_24.Count);
                        for(int _i_24 = 0; _i_24 < _map_24.Count; _i_24++)
                        {
                            int _key_24;
                            ServantRoleCfgData _val_24;
                            _key_24 = iprot.ReadI32();
                            _val_24 = new ServantRoleCfgData();
                            // Goes through the override, which reads two structs per value: the
                            // role part, then the servant part.
                            _val_24.Read(iprot);
                            role_cfgs_[_key_24] = _val_24;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Map) {
                        attr_base_cfgs_ = new Map<short, ServantAttrCfg>(0);
                        TMap _map_25 = iprot.ReadMapBegin();
                        attr_base_cfgs_.Reset(_map_25.Count);
                        for(int _i_25 = 0; _i_25 < _map_25.Count; _i_25++)
                        {
                            short _key_25;
                            ServantAttrCfg _val_25;
                            // An I16 key, matching WriteI16 in Write.
                            _key_25 = iprot.ReadI16();
                            _val_25 = new ServantAttrCfg();
                            _val_25.Read(iprot);
                            attr_base_cfgs_[_key_25] = _val_25;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Struct) {
                        servant_inheritance_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Struct) {
                        // Read in place into the existing instance.
                        servant_seek_hero_cfg_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // IDs 6 to 19 have no case here, and any field with such an ID is skipped.
                case 20:
                    if (field.Type == TType.Map) {
                        servant_rune_limits_ = new Map<short, ServantRuneCfgData>(0);
                        TMap _map_902 = iprot.ReadMapBegin();
                        servant_rune_limits_.Reset(_map_902.Count);
                        for(int _i_902 = 0; _i_902 < _map_902.Count; _i_902++)
                        {
                            short _key_902;
                            ServantRuneCfgData _val_902;
                            _key_902 = iprot.ReadI16();
                            _val_902 = new ServantRuneCfgData();
                            _val_902.Read(iprot);
                            servant_rune_limits_[_key_902] = _val_902;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 21:
                    if (field.Type == TType.Struct) {
                        servant_grade_level_up_.Read(iprot);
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
    /// Writes each nested struct and map only when it is not null, in ID order, and ends with Stop;
    /// a null member drops its field, and a reader then keeps its own default for it.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Leaving this out when null means a reader keeps its existing ServantMiscCfg unchanged.
        if (servant_misc_cfg_ != null) {
            field.Name = "servant_misc_cfg_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            servant_misc_cfg_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (role_cfgs_ != null) {
            field.Name = "role_cfgs_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, role_cfgs_.Count));
            Map<int, ServantRoleCfgData>.Enumerator __pos_26 = role_cfgs_.GetEnumerator();
            while(__pos_26.MoveNext())
            {
                oprot.WriteI32(__pos_26.Current.Key);
                // Each value's Write sends two structs, matching the two that Read takes per
                // value.
                __pos_26.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (attr_base_cfgs_ != null) {
            field.Name = "attr_base_cfgs_";
            field.Type = TType.Map;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, attr_base_cfgs_.Count));
            Map<short, ServantAttrCfg>.Enumerator __pos_27 = attr_base_cfgs_.GetEnumerator();
            while(__pos_27.MoveNext())
            {
                oprot.WriteI16(__pos_27.Current.Key);
                __pos_27.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (servant_inheritance_ != null) {
            field.Name = "servant_inheritance_";
            field.Type = TType.Struct;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            servant_inheritance_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (servant_seek_hero_cfg_ != null) {
            field.Name = "servant_seek_hero_cfg_";
            field.Type = TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            servant_seek_hero_cfg_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (servant_rune_limits_ != null) {
            field.Name = "servant_rune_limits_";
            field.Type = TType.Map;
            field.ID = 20;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, servant_rune_limits_.Count));
            Map<short, ServantRuneCfgData>.Enumerator __pos_903 = servant_rune_limits_.GetEnumerator();
            while(__pos_903.MoveNext())
            {
                oprot.WriteI16(__pos_903.Current.Key);
                __pos_903.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        // The last field, 21, written only when not null.
        if (servant_grade_level_up_ != null) {
            field.Name = "servant_grade_level_up_";
            field.Type = TType.Struct;
            field.ID = 21;
            oprot.WriteFieldBegin(field);
            servant_grade_level_up_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// An item class.
/// </summary>
public class ItemCfgData : TBase
{
    /// <summary>
    /// Class id, field 1 (I32).
    /// </summary>
    public int class_id_ = 0;
    public string name_ = "";
    /// <summary>
    /// type_ (field 3) and item_type_ (field 10) are two separate sbyte fields; each is read and
    /// written on its own.
    /// </summary>
    public sbyte type_ = 0;
    public sbyte quality_ = 0;
    public string tips_ = "";
    /// <summary>
    /// These names have no trailing underscore and are used as they stand, as fields 6, 8 and 9.
    /// </summary>
    public sbyte stuff_class = 0;
    public string events_str_ = "";
    public sbyte fragment_type = 0;
    public int fragment_value = 0;
    public sbyte item_type_ = 0;
    public int icon_id_ = 0;
    /// <summary>
    /// Field 12, the highest ID here; IDs 1 to 12 are all in use.
    /// </summary>
    public int daily_use_count_ = 0;

    public ItemCfgData()
    {
    }

    public ItemCfgData(ItemCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all twelve fields; the three strings are shared as immutable references.
    /// </summary>
    public void Clone(ItemCfgData src)
    {
        class_id_ = src.class_id_;
        name_ = src.name_;
        type_ = src.type_;
        quality_ = src.quality_;
        tips_ = src.tips_;
        stuff_class = src.stuff_class;
        events_str_ = src.events_str_;
        fragment_type = src.fragment_type;
        fragment_value = src.fragment_value;
        item_type_ = src.item_type_;
        icon_id_ = src.icon_id_;
        daily_use_count_ = src.daily_use_count_;
    }

    /// <summary>
    /// Reads fields 1 to 12 by type; a field with a matching ID but another type is skipped and
    /// keeps the earlier value.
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
                        quality_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.String) {
                        tips_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Byte) {
                        stuff_class = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.String) {
                        events_str_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Byte) {
                        fragment_type = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.I32) {
                        fragment_value = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.Byte) {
                        item_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.I32) {
                        icon_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.I32) {
                        daily_use_count_ = iprot.ReadI32();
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
    /// Writes the value fields always and the three strings (2, 5 and 7) only when they are not
    /// null, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ItemCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        // A null name_ drops field 2, and a reader then keeps "".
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
        field.Name = "quality_";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(quality_);
        oprot.WriteFieldEnd();
        if (tips_ != null) {
            field.Name = "tips_";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(tips_);
            oprot.WriteFieldEnd();
        }
        field.Name = "stuff_class";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(stuff_class);
        oprot.WriteFieldEnd();
        // events_str_ follows the same null rule at field 7.
        if (events_str_ != null) {
            field.Name = "events_str_";
            field.Type = TType.String;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(events_str_);
            oprot.WriteFieldEnd();
        }
        field.Name = "fragment_type";
        field.Type = TType.Byte;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(fragment_type);
        oprot.WriteFieldEnd();
        field.Name = "fragment_value";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(fragment_value);
        oprot.WriteFieldEnd();
        field.Name = "item_type_";
        field.Type = TType.Byte;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(item_type_);
        oprot.WriteFieldEnd();
        field.Name = "icon_id_";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(icon_id_);
        oprot.WriteFieldEnd();
        field.Name = "daily_use_count_";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(daily_use_count_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// An equipment class: model, position, hand and the job that wears it (0 any).
/// </summary>
public class EquipCfgData : TBase
{
    /// <summary>
    /// Class id, field 1 (I32).
    /// </summary>
    public int class_id_ = 0;
    public int res_id_ = 0;
    /// <summary>
    /// Fields 3 to 6 are sbyte values carried as Byte, each from -128 to 127.
    /// </summary>
    public sbyte equip_pos_ = 0;
    public sbyte weapon_bind_type_ = 0;
    public sbyte job_ = 0;
    public sbyte default_quality_ = 0;
    public string name_ = "";
    /// <summary>
    /// Fields 8 to 11 are doubles kept at full precision.
    /// </summary>
    public double add_quality_ = 0.0;
    public double strengthen_cost_ratio_ = 0.0;
    public double base_attr_ = 0.0;
    public double grow_attr_ = 0.0;

    public EquipCfgData()
    {
    }

    public EquipCfgData(EquipCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all eleven fields; name_ is shared as an immutable string.
    /// </summary>
    public void Clone(EquipCfgData src)
    {
        class_id_ = src.class_id_;
        res_id_ = src.res_id_;
        equip_pos_ = src.equip_pos_;
        weapon_bind_type_ = src.weapon_bind_type_;
        job_ = src.job_;
        default_quality_ = src.default_quality_;
        name_ = src.name_;
        add_quality_ = src.add_quality_;
        strengthen_cost_ratio_ = src.strengthen_cost_ratio_;
        base_attr_ = src.base_attr_;
        grow_attr_ = src.grow_attr_;
    }

    /// <summary>
    /// Reads fields 1 to 11 by type; any other field is skipped.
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
                        res_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Byte) {
                        equip_pos_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Byte) {
                        weapon_bind_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Byte) {
                        job_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Byte) {
                        default_quality_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.String) {
                        name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Double) {
                        add_quality_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.Double) {
                        strengthen_cost_ratio_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.Double) {
                        base_attr_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.Double) {
                        grow_attr_ = iprot.ReadDouble();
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
    /// Writes all fields in ID order, name_ only when not null, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("EquipCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "res_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(res_id_);
        oprot.WriteFieldEnd();
        field.Name = "equip_pos_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(equip_pos_);
        oprot.WriteFieldEnd();
        field.Name = "weapon_bind_type_";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(weapon_bind_type_);
        oprot.WriteFieldEnd();
        field.Name = "job_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(job_);
        oprot.WriteFieldEnd();
        field.Name = "default_quality_";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(default_quality_);
        oprot.WriteFieldEnd();
        // A null name_ leaves field 7 out, and the reader keeps "".
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "add_quality_";
        field.Type = TType.Double;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(add_quality_);
        oprot.WriteFieldEnd();
        field.Name = "strengthen_cost_ratio_";
        field.Type = TType.Double;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(strengthen_cost_ratio_);
        oprot.WriteFieldEnd();
        field.Name = "base_attr_";
        field.Type = TType.Double;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(base_attr_);
        oprot.WriteFieldEnd();
        field.Name = "grow_attr_";
        field.Type = TType.Double;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(grow_attr_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Items and equipment by class id.
/// </summary>
public class ItemCfg : TBase
{
    /// <summary>
    /// Items keyed by int, field 1.
    /// </summary>
    public Map<int, ItemCfgData> items_ = new Map<int, ItemCfgData>(0);
    /// <summary>
    /// Equipment keyed by int, field 2; it is a separate map from items_, so one key can appear in
    /// both.
    /// </summary>
    public Map<int, EquipCfgData> equips_ = new Map<int, EquipCfgData>(0);

    public ItemCfg()
    {
    }

    public ItemCfg(ItemCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds both maps, with a fresh record for each key.
    /// </summary>
    public void Clone(ItemCfg src)
    {
        items_ = new Map<int, ItemCfgData>(0);
        Map<int, ItemCfgData>.Enumerator __pos_28 = src.items_.GetEnumerator();
        while(__pos_28.MoveNext())
        {
            ItemCfgData __value_28;
            __value_28 = new ItemCfgData();
            __value_28.Clone(__pos_28.Current.Value);
            items_[__pos_28.Current.Key] = __value_28;
        }
        equips_ = new Map<int, EquipCfgData>(0);
        Map<int, EquipCfgData>.Enumerator __pos_29 = src.equips_.GetEnumerator();
        while(__pos_29.MoveNext())
        {
            EquipCfgData __value_29;
            __value_29 = new EquipCfgData();
            __value_29.Clone(__pos_29.Current.Value);
            equips_[__pos_29.Current.Key] = __value_29;
        }
    }

    /// <summary>
    /// Reads the two maps from fields 1 and 2; each map that arrives replaces the old one, and a
    /// map that does not arrive is kept as it was.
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
                        items_ = new Map<int, ItemCfgData>(0);
                        TMap _map_30 = iprot.ReadMapBegin();
                        items_.Reset(_map_30.Count);
                        for(int _i_30 = 0; _i_30 < _map_30.Count; _i_30++)
                        {
                            int _key_30;
                            ItemCfgData _val_30;
                            _key_30 = iprot.ReadI32();
                            _val_30 = new ItemCfgData();
                            _val_30.Read(iprot);
                            items_[_key_30] = _val_30;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // The equipment map is rebuilt from its own header count, in the same way
                        // as items_.
                        equips_ = new Map<int, EquipCfgData>(0);
                        TMap _map_31 = iprot.ReadMapBegin();
                        equips_.Reset(_map_31.Count);
                        for(int _i_31 = 0; _i_31 < _map_31.Count; _i_31++)
                        {
                            int _key_31;
                            EquipCfgData _val_31;
                            _key_31 = iprot.ReadI32();
                            _val_31 = new EquipCfgData();
                            _val_31.Read(iprot);
                            equips_[_key_31] = _val_31;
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
    /// Writes items_ and equips_ in turn, each with an I32/Struct header, and leaves out either one
    /// when it is null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ItemCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (items_ != null) {
            field.Name = "items_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, items_.Count));
            Map<int, ItemCfgData>.Enumerator __pos_32 = items_.GetEnumerator();
            while(__pos_32.MoveNext())
            {
                oprot.WriteI32(__pos_32.Current.Key);
                __pos_32.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (equips_ != null) {
            field.Name = "equips_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, equips_.Count));
            Map<int, EquipCfgData>.Enumerator __pos_33 = equips_.GetEnumerator();
            while(__pos_33.MoveNext())
            {
                oprot.WriteI32(__pos_33.Current.Key);
                __pos_33.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Equipment skin paths by model id.
/// </summary>
public class EquipResCfg : TBase
{
    /// <summary>
    /// Paths keyed by int; values are plain strings, not structs.
    /// </summary>
    public Map<int, string> paths_ = new Map<int, string>(0);

    public EquipResCfg()
    {
    }

    public EquipResCfg(EquipResCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Makes a new map that holds the same string references, which is enough because strings are
    /// immutable.
    /// </summary>
    public void Clone(EquipResCfg src)
    {
        paths_ = new Map<int, string>(0);
        Map<int, string>.Enumerator __pos_34 = src.paths_.GetEnumerator();
        while(__pos_34.MoveNext())
        {
            string __value_34;
            // The value is copied as a reference; no new string is made.
            __value_34 = __pos_34.Current.Value;
            paths_[__pos_34.Current.Key] = __value_34;
        }
    }

    /// <summary>
    /// Reads field 1 as a map of I32 keys to String values; other fields are skipped.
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
                        paths_ = new Map<int, string>(0);
                        TMap _map_35 = iprot.ReadMapBegin();
                        paths_.Reset(_map_35.Count);
                        for(int _i_35 = 0; _i_35 < _map_35.Count; _i_35++)
                        {
                            int _key_35;
                            string _val_35;
                            _key_35 = iprot.ReadI32();
                            // Each value is read straight with ReadString, with no nested struct.
                            _val_35 = iprot.ReadString();
                            paths_[_key_35] = _val_35;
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
    /// Writes the map with an I32/String header and then each key and path.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("EquipResCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (paths_ != null) {
            field.Name = "paths_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header's value type is String, matching Read's ReadString per entry.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.String, paths_.Count));
            Map<int, string>.Enumerator __pos_36 = paths_.GetEnumerator();
            while(__pos_36.MoveNext())
            {
                oprot.WriteI32(__pos_36.Current.Key);
                oprot.WriteString(__pos_36.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 蓄力: the skill released from a power-store skill at each store level.
/// </summary>
public class PowerStoreCfg : TBase
{
    /// <summary>
    /// A two-level int map: the outer key picks an inner map whose int keys give an int. Example:
    /// next_skills_[100][2] is the int stored under outer key 100 and inner key 2.
    /// </summary>
    public Map<int, Map<int, int>> next_skills_ = new Map<int, Map<int, int>>(0);

    public PowerStoreCfg()
    {
    }

    public PowerStoreCfg(PowerStoreCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds both levels; the inner values are ints and are copied directly.
    /// </summary>
    public void Clone(PowerStoreCfg src)
    {
        next_skills_ = new Map<int, Map<int, int>>(0);
        Map<int, Map<int, int>>.Enumerator __pos_37 = src.next_skills_.GetEnumerator();
        while(__pos_37.MoveNext())
        {
            Map<int, int> __value_37;
            // A new inner map per outer key, so the copy shares no inner map with src.
            __value_37 = new Map<int, int>(0);
            Map<int, int>.Enumerator __pos_38 = __pos_37.Current.Value.GetEnumerator();
            while(__pos_38.MoveNext())
            {
                int __value_38;
                __value_38 = __pos_38.Current.Value;
                __value_37[__pos_38.Current.Key] = __value_38;
            }
            next_skills_[__pos_37.Current.Key] = __value_37;
        }
    }

    /// <summary>
    /// Reads field 1 as a map whose values are themselves maps of I32 to I32; each inner map is
    /// read with its own header and end.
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
                        next_skills_ = new Map<int, Map<int, int>>(0);
                        TMap _map_39 = iprot.ReadMapBegin();
                        next_skills_.Reset(_map_39.Count);
                        for(int _i_39 = 0; _i_39 < _map_39.Count; _i_39++)
                        {
                            int _key_39;
                            Map<int, int> _val_39;
                            _key_39 = iprot.ReadI32();
                            _val_39 = new Map<int, int>(0);
                            // The inner header's count drives the inner loop; a count of 0 stores
                            // an empty inner map.
                            TMap _map_40 = iprot.ReadMapBegin();
                            _val_39.Reset(_map_40.Count);
                            for(int _i_40 = 0; _i_40 < _map_40.Count; _i_40++)
                            {
                                int _key_40;
                                int _val_40;
                                _key_40 = iprot.ReadI32();
                                _val_40 = iprot.ReadI32();
                                _val_39[_key_40] = _val_40;
                            }
                            // Closes the inner map before the outer entry is stored and the next
                            // outer key is read.
                            iprot.ReadMapEnd();
                            next_skills_[_key_39] = _val_39;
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
    /// Writes the outer I32/Map header, then for each outer key an inner I32/I32 map, and ends with
    /// Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PowerStoreCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (next_skills_ != null) {
            field.Name = "next_skills_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, next_skills_.Count));
            Map<int, Map<int, int>>.Enumerator __pos_41 = next_skills_.GetEnumerator();
            while(__pos_41.MoveNext())
            {
                oprot.WriteI32(__pos_41.Current.Key);
                // The inner header is built from that inner map's own Count.
                oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, __pos_41.Current.Value.Count));
                Map<int, int>.Enumerator __pos_42 = __pos_41.Current.Value.GetEnumerator();
                while(__pos_42.MoveNext())
                {
                    oprot.WriteI32(__pos_42.Current.Key);
                    oprot.WriteI32(__pos_42.Current.Value);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 连击: the skill that follows a skill on each op.
/// </summary>
public class SkillComboCfg : TBase
{
    /// <summary>
    /// Like the power-store map, but the inner key is an sbyte carried as Byte; the inner values
    /// are int skill ids.
    /// </summary>
    public Map<int, Map<sbyte, int>> combos_ = new Map<int, Map<sbyte, int>>(0);

    public SkillComboCfg()
    {
    }

    public SkillComboCfg(SkillComboCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the outer and inner maps, copying the int values directly.
    /// </summary>
    public void Clone(SkillComboCfg src)
    {
        combos_ = new Map<int, Map<sbyte, int>>(0);
        Map<int, Map<sbyte, int>>.Enumerator __pos_43 = src.combos_.GetEnumerator();
        while(__pos_43.MoveNext())
        {
            Map<sbyte, int> __value_43;
            __value_43 = new Map<sbyte, int>(0);
            Map<sbyte, int>.Enumerator __pos_44 = __pos_43.Current.Value.GetEnumerator();
            while(__pos_44.MoveNext())
            {
                int __value_44;
                __value_44 = __pos_44.Current.Value;
                __value_43[__pos_44.Current.Key] = __value_44;
            }
            combos_[__pos_43.Current.Key] = __value_43;
        }
    }

    /// <summary>
    /// Reads field 1 as a map of I32 keys to inner Byte/I32 maps; other fields are skipped.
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
                        combos_ = new Map<int, Map<sbyte, int>>(0);
                        TMap _map_45 = iprot.ReadMapBegin();
                        combos_.Reset(_map_45.Count);
                        for(int _i_45 = 0; _i_45 < _map_45.Count; _i_45++)
                        {
                            int _key_45;
                            Map<sbyte, int> _val_45;
                            _key_45 = iprot.ReadI32();
                            _val_45 = new Map<sbyte, int>(0);
                            TMap _map_46 = iprot.ReadMapBegin();
                            _val_45.Reset(_map_46.Count);
                            for(int _i_46 = 0; _i_46 < _map_46.Count; _i_46++)
                            {
                                sbyte _key_46;
                                int _val_46;
                                // The inner key is one Byte and the value an I32, in that order,
                                // matching Write.
                                _key_46 = iprot.ReadByte();
                                _val_46 = iprot.ReadI32();
                                _val_45[_key_46] = _val_46;
                            }
                            iprot.ReadMapEnd();
                            combos_[_key_45] = _val_45;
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
    /// Writes an I32/Map header, then each inner map with a Byte/I32 header of its own.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillComboCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (combos_ != null) {
            field.Name = "combos_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, combos_.Count));
            Map<int, Map<sbyte, int>>.Enumerator __pos_47 = combos_.GetEnumerator();
            while(__pos_47.MoveNext())
            {
                oprot.WriteI32(__pos_47.Current.Key);
                // The inner header's key type is Byte, matching the ReadByte in Read.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, __pos_47.Current.Value.Count));
                Map<sbyte, int>.Enumerator __pos_48 = __pos_47.Current.Value.GetEnumerator();
                while(__pos_48.MoveNext())
                {
                    oprot.WriteByte(__pos_48.Current.Key);
                    oprot.WriteI32(__pos_48.Current.Value);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A stage of a skill: its time (s), the weapon trails shown, the range and script of its hits, and the script it runs when it starts.
/// </summary>
public class SkillStageData : TBase
{
    /// <summary>
    /// Float over double, field 1.
    /// </summary>
    public float time_ = 0f;
    /// <summary>
    /// Starts at -1, not 0, so a stage read from a struct that lacks field 2 keeps -1. Write always
    /// sends it.
    /// </summary>
    public int left_weapon_tail_id_ = -1;
    public int right_weapon_tail_id_ = -1;
    /// <summary>
    /// Float over double, field 4.
    /// </summary>
    public float hit_range_ = 0f;
    /// <summary>
    /// Fields 5 and 6 are strings. Write sends each only when it is not null, and a reader that
    /// misses one keeps "".
    /// </summary>
    public string hit_events_ = "";
    public string events_ = "";

    public SkillStageData()
    {
    }

    public SkillStageData(SkillStageData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all six fields; the two strings are shared as immutable references.
    /// </summary>
    public void Clone(SkillStageData src)
    {
        time_ = src.time_;
        left_weapon_tail_id_ = src.left_weapon_tail_id_;
        right_weapon_tail_id_ = src.right_weapon_tail_id_;
        hit_range_ = src.hit_range_;
        hit_events_ = src.hit_events_;
        events_ = src.events_;
    }

    /// <summary>
    /// Reads fields 1 to 6 by type. The two tail ids keep -1 when they are absent.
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
                        time_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        // A 32-bit read, so -1 from the wire is stored as -1.
                        left_weapon_tail_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        right_weapon_tail_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Double) {
                        hit_range_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.String) {
                        hit_events_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.String) {
                        events_ = iprot.ReadString();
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
    /// Writes the four value fields always and the two strings when not null, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillStageData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "time_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(time_);
        oprot.WriteFieldEnd();
        field.Name = "left_weapon_tail_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(left_weapon_tail_id_);
        oprot.WriteFieldEnd();
        field.Name = "right_weapon_tail_id_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(right_weapon_tail_id_);
        oprot.WriteFieldEnd();
        field.Name = "hit_range_";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(hit_range_);
        oprot.WriteFieldEnd();
        // A null hit_events_ is left out, and a reader then keeps "".
        if (hit_events_ != null) {
            field.Name = "hit_events_";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(hit_events_);
            oprot.WriteFieldEnd();
        }
        if (events_ != null) {
            field.Name = "events_";
            field.Type = TType.String;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(events_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A skill at a level.
/// </summary>
public class SkillLevelData : TBase
{
    /// <summary>
    /// The only field, carried as I32 at field 1.
    /// </summary>
    public int hit_val_ = 0;

    public SkillLevelData()
    {
    }

    public SkillLevelData(SkillLevelData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the single int; SkillCfgData.Clone calls this on a fresh instance per level.
    /// </summary>
    public void Clone(SkillLevelData src)
    {
        hit_val_ = src.hit_val_;
    }

    /// <summary>
    /// Keeps field 1 only when it arrives as I32.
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
                        hit_val_ = iprot.ReadI32();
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
    /// Writes hit_val_ as field 1, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillLevelData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "hit_val_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hit_val_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 技能配置: type (normal, power store, ult), whether it ends moving forward, stages, levels.
/// </summary>
public class SkillCfgData : TBase
{
    /// <summary>
    /// Skill id, field 1 (I32).
    /// </summary>
    public int id_ = 0;
    /// <summary>
    /// An sbyte, carried as Byte at field 2.
    /// </summary>
    public sbyte type_ = 0;
    /// <summary>
    /// A Thrift Bool at field 3, false by default and when absent.
    /// </summary>
    public bool end_move_forward_ = false;
    /// <summary>
    /// Stages in list order; the order read is the order written.
    /// </summary>
    public List<SkillStageData> stages_ = new List<SkillStageData>();
    /// <summary>
    /// Levels keyed by short, carried as I16.
    /// </summary>
    public Map<short, SkillLevelData> levels_ = new Map<short, SkillLevelData>(0);

    public SkillCfgData()
    {
    }

    public SkillCfgData(SkillCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the three value fields, rebuilds stages_ with a fresh copy of each stage in order,
    /// and rebuilds levels_ with a fresh record per key.
    /// </summary>
    public void Clone(SkillCfgData src)
    {
        id_ = src.id_;
        type_ = src.type_;
        end_move_forward_ = src.end_move_forward_;
        stages_ = new List<SkillStageData>();
        for(int __idx_49 = 0; __idx_49 < src.stages_.Count; __idx_49++)
        {
            SkillStageData __elem_49;
            __elem_49 = new SkillStageData();
            __elem_49.Clone(src.stages_[__idx_49]);
            stages_.Add(__elem_49);
        }
        levels_ = new Map<short, SkillLevelData>(0);
        Map<short, SkillLevelData>.Enumerator __pos_50 = src.levels_.GetEnumerator();
        while(__pos_50.MoveNext())
        {
            SkillLevelData __value_50;
            __value_50 = new SkillLevelData();
            __value_50.Clone(__pos_50.Current.Value);
            levels_[__pos_50.Current.Key] = __value_50;
        }
    }

    /// <summary>
    /// Reads fields 1 to 5 by type; stages_ and levels_ are each replaced by a new collection when
    /// their field arrives.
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
                        id_ = iprot.ReadI32();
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
                    if (field.Type == TType.Bool) {
                        // ReadBool fills the flag directly.
                        end_move_forward_ = iprot.ReadBool();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.List) {
                        // The old stage list is dropped before the new stages are read.
                        stages_ = new List<SkillStageData>();
                        TList _list_51 = iprot.ReadListBegin();
                        for(int _i_51 = 0; _i_51 < _list_51.Count; _i_51++)
                        {
                            SkillStageData _elem_51;
                            _elem_51 = new SkillStageData();
                            _elem_51.Read(iprot);
                            stages_.Add(_elem_51);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Map) {
                        // A new levels_ map, Reset with the header count before its entries are
                        // read.
                        levels_ = new Map<short, SkillLevelData>(0);
                        TMap _map_52 = iprot.ReadMapBegin();
                        levels_.Reset(_map_52.Count);
                        for(int _i_52 = 0; _i_52 < _map_52.Count; _i_52++)
                        {
                            short _key_52;
                            SkillLevelData _val_52;
                            _key_52 = iprot.ReadI16();
                            _val_52 = new SkillLevelData();
                            _val_52.Read(iprot);
                            levels_[_key_52] = _val_52;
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
    /// Writes the three value fields always, and the list and map only when they are not null, then
    /// Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(id_);
        oprot.WriteFieldEnd();
        field.Name = "type_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(type_);
        oprot.WriteFieldEnd();
        field.Name = "end_move_forward_";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The flag is written on every Write, so false is sent explicitly.
        oprot.WriteBool(end_move_forward_);
        oprot.WriteFieldEnd();
        if (stages_ != null) {
            field.Name = "stages_";
            field.Type = TType.List;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            // The header count and the following loop both use stages_.Count.
            oprot.WriteListBegin(new TList(TType.Struct, stages_.Count));
            for(int __idx_53 = 0; __idx_53 < stages_.Count; __idx_53++)
            {
                stages_[__idx_53].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (levels_ != null) {
            field.Name = "levels_";
            field.Type = TType.Map;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, levels_.Count));
            Map<short, SkillLevelData>.Enumerator __pos_54 = levels_.GetEnumerator();
            while(__pos_54.MoveNext())
            {
                oprot.WriteI16(__pos_54.Current.Key);
                __pos_54.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Skills by id.
/// </summary>
public class SkillCfg : TBase
{
    /// <summary>
    /// Skills keyed by int at field 1.
    /// </summary>
    public Map<int, SkillCfgData> skills_ = new Map<int, SkillCfgData>(0);

    public SkillCfg()
    {
    }

    public SkillCfg(SkillCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map, copying each skill through SkillCfgData.Clone, which copies its stages and
    /// levels too.
    /// </summary>
    public void Clone(SkillCfg src)
    {
        skills_ = new Map<int, SkillCfgData>(0);
        Map<int, SkillCfgData>.Enumerator __pos_55 = src.skills_.GetEnumerator();
        while(__pos_55.MoveNext())
        {
            SkillCfgData __value_55;
            __value_55 = new SkillCfgData();
            __value_55.Clone(__pos_55.Current.Value);
            skills_[__pos_55.Current.Key] = __value_55;
        }
    }

    /// <summary>
    /// Reads field 1 as an I32/Struct map; each value is a full SkillCfgData with its own list and
    /// map.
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
                        skills_ = new Map<int, SkillCfgData>(0);
                        TMap _map_56 = iprot.ReadMapBegin();
                        skills_.Reset(_map_56.Count);
                        for(int _i_56 = 0; _i_56 < _map_56.Count; _i_56++)
                        {
                            int _key_56;
                            SkillCfgData _val_56;
                            _key_56 = iprot.ReadI32();
                            _val_56 = new SkillCfgData();
                            _val_56.Read(iprot);
                            skills_[_key_56] = _val_56;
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
    /// Writes an I32/Struct header and then each skill key and struct; a null map leaves field 1
    /// out.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (skills_ != null) {
            field.Name = "skills_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, skills_.Count));
            Map<int, SkillCfgData>.Enumerator __pos_57 = skills_.GetEnumerator();
            while(__pos_57.MoveNext())
            {
                oprot.WriteI32(__pos_57.Current.Key);
                __pos_57.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A learnable skill: hurt rate and time value at level 1 and their growth per level.
/// </summary>
public class SkillLearnCfgData : TBase
{
    /// <summary>
    /// Skill id, field 1 (I32).
    /// </summary>
    public int skill_id_ = 0;
    /// <summary>
    /// Fields 2 to 5 are doubles kept at full precision.
    /// </summary>
    public double hurt_rate_ = 0.0;
    public double hurt_rate_grow_ = 0.0;
    /// <summary>
    /// A double at field 4, like its growth value at field 5.
    /// </summary>
    public double time_val_ = 0.0;
    public double time_val_grow_ = 0.0;
    /// <summary>
    /// Starts at -1, so a record without field 6 keeps -1 rather than 0.
    /// </summary>
    public int skill_pos_ = -1;
    public string skill_icon_ = "";
    public string name_ = "";
    public sbyte quality_ = 0;
    /// <summary>
    /// Fields 20 and 21 come after 9; IDs 10 to 19 are unused.
    /// </summary>
    public int next_skill_id_ = 0;
    public int need_item_count_ = 0;

    public SkillLearnCfgData()
    {
    }

    public SkillLearnCfgData(SkillLearnCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all eleven fields; the icon and name strings are shared as immutable references.
    /// </summary>
    public void Clone(SkillLearnCfgData src)
    {
        skill_id_ = src.skill_id_;
        hurt_rate_ = src.hurt_rate_;
        hurt_rate_grow_ = src.hurt_rate_grow_;
        time_val_ = src.time_val_;
        time_val_grow_ = src.time_val_grow_;
        skill_pos_ = src.skill_pos_;
        skill_icon_ = src.skill_icon_;
        name_ = src.name_;
        quality_ = src.quality_;
        next_skill_id_ = src.next_skill_id_;
        need_item_count_ = src.need_item_count_;
    }

    /// <summary>
    /// Reads fields 1 to 9, 20 and 21 by type; any other ID is skipped.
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
                        skill_id_ = iprot.ReadI32();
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
                        hurt_rate_grow_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Double) {
                        time_val_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Double) {
                        time_val_grow_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        skill_pos_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.String) {
                        skill_icon_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.String) {
                        name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.Byte) {
                        quality_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // The jump from 9 to 20 matches Write.
                case 20:
                    if (field.Type == TType.I32) {
                        next_skill_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 21:
                    if (field.Type == TType.I32) {
                        need_item_count_ = iprot.ReadI32();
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
    /// Writes the value fields always, and skill_icon_ and name_ only when they are not null, then
    /// Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillLearnCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "skill_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_id_);
        oprot.WriteFieldEnd();
        field.Name = "hurt_rate_";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(hurt_rate_);
        oprot.WriteFieldEnd();
        field.Name = "hurt_rate_grow_";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(hurt_rate_grow_);
        oprot.WriteFieldEnd();
        field.Name = "time_val_";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(time_val_);
        oprot.WriteFieldEnd();
        field.Name = "time_val_grow_";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(time_val_grow_);
        oprot.WriteFieldEnd();
        field.Name = "skill_pos_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_pos_);
        oprot.WriteFieldEnd();
        // A null skill_icon_ drops field 7, and the reader keeps "".
        if (skill_icon_ != null) {
            field.Name = "skill_icon_";
            field.Type = TType.String;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(skill_icon_);
            oprot.WriteFieldEnd();
        }
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "quality_";
        field.Type = TType.Byte;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(quality_);
        oprot.WriteFieldEnd();
        field.Name = "next_skill_id_";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(next_skill_id_);
        oprot.WriteFieldEnd();
        field.Name = "need_item_count_";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(need_item_count_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Learnable skills by id.
/// </summary>
public class SkillLearnCfg : TBase
{
    /// <summary>
    /// Learnable skills keyed by int at field 1.
    /// </summary>
    public Map<int, SkillLearnCfgData> learns_ = new Map<int, SkillLearnCfgData>(0);

    public SkillLearnCfg()
    {
    }

    public SkillLearnCfg(SkillLearnCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map with a fresh SkillLearnCfgData per key.
    /// </summary>
    public void Clone(SkillLearnCfg src)
    {
        learns_ = new Map<int, SkillLearnCfgData>(0);
        Map<int, SkillLearnCfgData>.Enumerator __pos_58 = src.learns_.GetEnumerator();
        while(__pos_58.MoveNext())
        {
            SkillLearnCfgData __value_58;
            __value_58 = new SkillLearnCfgData();
            __value_58.Clone(__pos_58.Current.Value);
            learns_[__pos_58.Current.Key] = __value_58;
        }
    }

    /// <summary>
    /// Reads field 1 as an I32/Struct map; other fields are skipped.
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
                        learns_ = new Map<int, SkillLearnCfgData>(0);
                        TMap _map_59 = iprot.ReadMapBegin();
                        learns_.Reset(_map_59.Count);
                        for(int _i_59 = 0; _i_59 < _map_59.Count; _i_59++)
                        {
                            int _key_59;
                            SkillLearnCfgData _val_59;
                            _key_59 = iprot.ReadI32();
                            _val_59 = new SkillLearnCfgData();
                            _val_59.Read(iprot);
                            learns_[_key_59] = _val_59;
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
    /// Writes an I32/Struct header and each key with its struct.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillLearnCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (learns_ != null) {
            field.Name = "learns_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learns_.Count));
            Map<int, SkillLearnCfgData>.Enumerator __pos_60 = learns_.GetEnumerator();
            while(__pos_60.MoveNext())
            {
                oprot.WriteI32(__pos_60.Current.Key);
                __pos_60.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A place to enter a scene at (hundredths of a unit) and the facing (radians).
/// </summary>
public class SpawnPointCfg : TBase
{
    /// <summary>
    /// Created up front, because Clone and Read fill this instance in place.
    /// </summary>
    public Coodinate2D pt_ = new Coodinate2D();
    /// <summary>
    /// Facing as a double, field 2.
    /// </summary>
    public double direction_ = 0.0;

    public SpawnPointCfg()
    {
    }

    public SpawnPointCfg(SpawnPointCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies pt_ into the existing instance and copies direction_.
    /// </summary>
    public void Clone(SpawnPointCfg src)
    {
        pt_.Clone(src.pt_);
        direction_ = src.direction_;
    }

    /// <summary>
    /// Reads field 1 as a nested struct and field 2 as Double; other fields are skipped.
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
                    if (field.Type == TType.Struct) {
                        // Read in place into pt_, so a field pt_ does not get keeps its earlier
                        // value.
                        pt_.Read(iprot);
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

    /// <summary>
    /// Writes pt_ when not null, then direction_, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SpawnPointCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null pt_ drops field 1; a reader then keeps its own default coordinate.
        if (pt_ != null) {
            field.Name = "pt_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            pt_.Write(oprot);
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
/// How a scene is entered: its time limit (minutes, 0 none), the players it waits for, its spawn points.
/// </summary>
public class SceneEntryCfg : TBase
{
    /// <summary>
    /// Float over double at field 1; a wire value of 0 reads back as exactly 0f.
    /// </summary>
    public float duration_ = 0f;
    /// <summary>
    /// Player count, field 2 (I32).
    /// </summary>
    public int min_player_count_ = 0;
    /// <summary>
    /// Spawn points in list order at field 3.
    /// </summary>
    public List<SpawnPointCfg> spawn_point_data_ = new List<SpawnPointCfg>();

    public SceneEntryCfg()
    {
    }

    public SceneEntryCfg(SceneEntryCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the two numbers and rebuilds the spawn point list with a fresh copy of each point.
    /// </summary>
    public void Clone(SceneEntryCfg src)
    {
        duration_ = src.duration_;
        min_player_count_ = src.min_player_count_;
        spawn_point_data_ = new List<SpawnPointCfg>();
        for(int __idx_61 = 0; __idx_61 < src.spawn_point_data_.Count; __idx_61++)
        {
            SpawnPointCfg __elem_61;
            __elem_61 = new SpawnPointCfg();
            __elem_61.Clone(src.spawn_point_data_[__idx_61]);
            spawn_point_data_.Add(__elem_61);
        }
    }

    /// <summary>
    /// Reads fields 1 to 3 by type; the list is replaced by a new one when field 3 arrives.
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
                        duration_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        min_player_count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.List) {
                        // The old list is dropped, and then the points are read in wire order.
                        spawn_point_data_ = new List<SpawnPointCfg>();
                        TList _list_62 = iprot.ReadListBegin();
                        for(int _i_62 = 0; _i_62 < _list_62.Count; _i_62++)
                        {
                            SpawnPointCfg _elem_62;
                            _elem_62 = new SpawnPointCfg();
                            _elem_62.Read(iprot);
                            spawn_point_data_.Add(_elem_62);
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
    /// Writes both numbers always and the list only when it is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SceneEntryCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "duration_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(duration_);
        oprot.WriteFieldEnd();
        field.Name = "min_player_count_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(min_player_count_);
        oprot.WriteFieldEnd();
        if (spawn_point_data_ != null) {
            field.Name = "spawn_point_data_";
            field.Type = TType.List;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, spawn_point_data_.Count));
            for(int __idx_63 = 0; __idx_63 < spawn_point_data_.Count; __idx_63++)
            {
                spawn_point_data_[__idx_63].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A trigger: its condition and event scripts.
/// </summary>
public class TriggerInfo : TBase
{
    /// <summary>
    /// Condition text, field 1; conditions_ and events_ are both strings that Write sends only when
    /// they are not null.
    /// </summary>
    public string conditions_ = "";
    public string events_ = "";

    public TriggerInfo()
    {
    }

    public TriggerInfo(TriggerInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies both string references.
    /// </summary>
    public void Clone(TriggerInfo src)
    {
        conditions_ = src.conditions_;
        events_ = src.events_;
    }

    /// <summary>
    /// Keeps fields 1 and 2 when they arrive as String.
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
                        conditions_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        events_ = iprot.ReadString();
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
    /// Writes each string that is not null, then Stop; with both null, only the Stop goes out.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TriggerInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (conditions_ != null) {
            field.Name = "conditions_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(conditions_);
            oprot.WriteFieldEnd();
        }
        if (events_ != null) {
            field.Name = "events_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(events_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A mission stage: its number, the scripts run on entering and leaving it, its triggers.
/// </summary>
public class MissionStageCfg : TBase
{
    /// <summary>
    /// Stage number, field 1 (I32).
    /// </summary>
    public int stage_no_ = 0;
    public string enter_events_ = "";
    public string leave_events_ = "";
    /// <summary>
    /// Triggers in list order at field 4.
    /// </summary>
    public List<TriggerInfo> triggers_ = new List<TriggerInfo>();

    public MissionStageCfg()
    {
    }

    public MissionStageCfg(MissionStageCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the number and both strings, and rebuilds the trigger list with a fresh TriggerInfo
    /// per entry.
    /// </summary>
    public void Clone(MissionStageCfg src)
    {
        stage_no_ = src.stage_no_;
        enter_events_ = src.enter_events_;
        leave_events_ = src.leave_events_;
        triggers_ = new List<TriggerInfo>();
        for(int __idx_64 = 0; __idx_64 < src.triggers_.Count; __idx_64++)
        {
            TriggerInfo __elem_64;
            __elem_64 = new TriggerInfo();
            __elem_64.Clone(src.triggers_[__idx_64]);
            triggers_.Add(__elem_64);
        }
    }

    /// <summary>
    /// Reads fields 1 to 4 by type; the trigger list is rebuilt from its header count.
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
                        stage_no_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        enter_events_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        leave_events_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.List) {
                        // A new list each time field 4 arrives.
                        triggers_ = new List<TriggerInfo>();
                        TList _list_65 = iprot.ReadListBegin();
                        for(int _i_65 = 0; _i_65 < _list_65.Count; _i_65++)
                        {
                            TriggerInfo _elem_65;
                            _elem_65 = new TriggerInfo();
                            _elem_65.Read(iprot);
                            triggers_.Add(_elem_65);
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
    /// Writes the stage number always, and the two strings and the list only when they are not
    /// null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("MissionStageCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "stage_no_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(stage_no_);
        oprot.WriteFieldEnd();
        if (enter_events_ != null) {
            field.Name = "enter_events_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(enter_events_);
            oprot.WriteFieldEnd();
        }
        if (leave_events_ != null) {
            field.Name = "leave_events_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(leave_events_);
            oprot.WriteFieldEnd();
        }
        if (triggers_ != null) {
            field.Name = "triggers_";
            field.Type = TType.List;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, triggers_.Count));
            for(int __idx_66 = 0; __idx_66 < triggers_.Count; __idx_66++)
            {
                triggers_[__idx_66].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 副本配置: the triggers of the whole mission and its stages.
/// </summary>
public class MissionCfg : TBase
{
    /// <summary>
    /// Mission-wide triggers at field 1.
    /// </summary>
    public List<TriggerInfo> global_triggers_ = new List<TriggerInfo>();
    /// <summary>
    /// Stages at field 2, in list order; the code does not sort them by stage_no_.
    /// </summary>
    public List<MissionStageCfg> stages_ = new List<MissionStageCfg>();

    public MissionCfg()
    {
    }

    public MissionCfg(MissionCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds both lists with fresh copies; each MissionStageCfg copy also rebuilds its own
    /// triggers.
    /// </summary>
    public void Clone(MissionCfg src)
    {
        global_triggers_ = new List<TriggerInfo>();
        for(int __idx_67 = 0; __idx_67 < src.global_triggers_.Count; __idx_67++)
        {
            TriggerInfo __elem_67;
            __elem_67 = new TriggerInfo();
            __elem_67.Clone(src.global_triggers_[__idx_67]);
            global_triggers_.Add(__elem_67);
        }
        stages_ = new List<MissionStageCfg>();
        for(int __idx_68 = 0; __idx_68 < src.stages_.Count; __idx_68++)
        {
            MissionStageCfg __elem_68;
            __elem_68 = new MissionStageCfg();
            __elem_68.Clone(src.stages_[__idx_68]);
            stages_.Add(__elem_68);
        }
    }

    /// <summary>
    /// Reads fields 1 and 2 as struct lists; each arriving list replaces the old one.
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
                    if (field.Type == TType.List) {
                        global_triggers_ = new List<TriggerInfo>();
                        TList _list_69 = iprot.ReadListBegin();
                        for(int _i_69 = 0; _i_69 < _list_69.Count; _i_69++)
                        {
                            TriggerInfo _elem_69;
                            _elem_69 = new TriggerInfo();
                            _elem_69.Read(iprot);
                            global_triggers_.Add(_elem_69);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        stages_ = new List<MissionStageCfg>();
                        TList _list_70 = iprot.ReadListBegin();
                        for(int _i_70 = 0; _i_70 < _list_70.Count; _i_70++)
                        {
                            MissionStageCfg _elem_70;
                            _elem_70 = new MissionStageCfg();
                            // Each stage reads its own triggers as part of its struct.
                            _elem_70.Read(iprot);
                            stages_.Add(_elem_70);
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
    /// Writes each list that is not null, with a Struct header and its elements.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("MissionCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (global_triggers_ != null) {
            field.Name = "global_triggers_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, global_triggers_.Count));
            for(int __idx_71 = 0; __idx_71 < global_triggers_.Count; __idx_71++)
            {
                global_triggers_[__idx_71].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (stages_ != null) {
            field.Name = "stages_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, stages_.Count));
            for(int __idx_72 = 0; __idx_72 < stages_.Count; __idx_72++)
            {
                stages_[__idx_72].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 场景配置: a scene's name, type (SceneTypes), level, entry, NPC spawns, traps and mission.
/// </summary>
public class SceneCfgData : TBase
{
    /// <summary>
    /// Scene id as a short, field 1 (I16).
    /// </summary>
    public short id_ = 0;
    public string name_ = "";
    /// <summary>
    /// An sbyte type at field 3.
    /// </summary>
    public sbyte type_ = 0;
    public string level_name_ = "";
    /// <summary>
    /// Created up front; Clone and Read fill it in place.
    /// </summary>
    public SceneEntryCfg entry_cfg_ = new SceneEntryCfg();
    /// <summary>
    /// NPC spawns keyed by short, field 6; each value is read and written through its own methods.
    /// </summary>
    public Map<short, NpcSpawnCfg> npc_spawns_ = new Map<short, NpcSpawnCfg>(0);
    /// <summary>
    /// Traps in list order, field 7.
    /// </summary>
    public List<TrapCfgData> traps_ = new List<TrapCfgData>();
    /// <summary>
    /// Field 8, filled in place like entry_cfg_.
    /// </summary>
    public MissionCfg mission_ = new MissionCfg();

    public SceneCfgData()
    {
    }

    public SceneCfgData(SceneCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the scalars and strings, copies entry_cfg_ and mission_ into their existing
    /// instances, and rebuilds npc_spawns_ and traps_ entry by entry.
    /// </summary>
    public void Clone(SceneCfgData src)
    {
        id_ = src.id_;
        name_ = src.name_;
        type_ = src.type_;
        level_name_ = src.level_name_;
        // An in-place copy; entry_cfg_ must not be null.
        entry_cfg_.Clone(src.entry_cfg_);
        npc_spawns_ = new Map<short, NpcSpawnCfg>(0);
        Map<short, NpcSpawnCfg>.Enumerator __pos_73 = src.npc_spawns_.GetEnumerator();
        while(__pos_73.MoveNext())
        {
            NpcSpawnCfg __value_73;
            __value_73 = new NpcSpawnCfg();
            __value_73.Clone(__pos_73.Current.Value);
            npc_spawns_[__pos_73.Current.Key] = __value_73;
        }
        traps_ = new List<TrapCfgData>();
        for(int __idx_74 = 0; __idx_74 < src.traps_.Count; __idx_74++)
        {
            TrapCfgData __elem_74;
            __elem_74 = new TrapCfgData();
            __elem_74.Clone(src.traps_[__idx_74]);
            traps_.Add(__elem_74);
        }
        mission_.Clone(src.mission_);
    }

    /// <summary>
    /// Reads fields 1 to 8 by type. The nested structs are read in place, and the map and list are
    /// replaced by new ones built from their headers.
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
                        // An I16 read straight into a short.
                        id_ = iprot.ReadI16();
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
                    if (field.Type == TType.String) {
                        level_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Struct) {
                        // In place, so parts of entry_cfg_ missing from the wire keep their
                        // earlier values.
                        entry_cfg_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Map) {
                        npc_spawns_ = new Map<short, NpcSpawnCfg>(0);
                        TMap _map_75 = iprot.ReadMapBegin();
                        npc_spawns_.Reset(_map_75.Count);
                        for(int _i_75 = 0; _i_75 < _map_75.Count; _i_75++)
                        {
                            short _key_75;
                            NpcSpawnCfg _val_75;
                            _key_75 = iprot.ReadI16();
                            _val_75 = new NpcSpawnCfg();
                            // Each spawn value is a full struct, read up to its own Stop.
                            _val_75.Read(iprot);
                            npc_spawns_[_key_75] = _val_75;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.List) {
                        traps_ = new List<TrapCfgData>();
                        TList _list_76 = iprot.ReadListBegin();
                        for(int _i_76 = 0; _i_76 < _list_76.Count; _i_76++)
                        {
                            TrapCfgData _elem_76;
                            _elem_76 = new TrapCfgData();
                            _elem_76.Read(iprot);
                            traps_.Add(_elem_76);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Struct) {
                        // In place; mission_'s lists are replaced only if they arrive.
                        mission_.Read(iprot);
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
    /// Writes id_ and type_ always, and each reference field only when it is not null, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SceneCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(id_);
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
        if (level_name_ != null) {
            field.Name = "level_name_";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(level_name_);
            oprot.WriteFieldEnd();
        }
        // A null entry_cfg_ drops field 5, and a reader keeps its default entry.
        if (entry_cfg_ != null) {
            field.Name = "entry_cfg_";
            field.Type = TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            entry_cfg_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        // The header is I16/Struct, and the key of each spawn is written as I16.
        if (npc_spawns_ != null) {
            field.Name = "npc_spawns_";
            field.Type = TType.Map;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_spawns_.Count));
            Map<short, NpcSpawnCfg>.Enumerator __pos_77 = npc_spawns_.GetEnumerator();
            while(__pos_77.MoveNext())
            {
                oprot.WriteI16(__pos_77.Current.Key);
                __pos_77.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (traps_ != null) {
            field.Name = "traps_";
            field.Type = TType.List;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, traps_.Count));
            for(int __idx_78 = 0; __idx_78 < traps_.Count; __idx_78++)
            {
                traps_[__idx_78].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (mission_ != null) {
            field.Name = "mission_";
            field.Type = TType.Struct;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            mission_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Scenes by number.
/// </summary>
public class SceneCfg : TBase
{
    /// <summary>
    /// Scenes keyed by short at field 1.
    /// </summary>
    public Map<short, SceneCfgData> scenes_ = new Map<short, SceneCfgData>(0);

    public SceneCfg()
    {
    }

    public SceneCfg(SceneCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map, copying each scene through SceneCfgData.Clone, which copies its whole
    /// entry, spawns, traps and mission.
    /// </summary>
    public void Clone(SceneCfg src)
    {
        scenes_ = new Map<short, SceneCfgData>(0);
        Map<short, SceneCfgData>.Enumerator __pos_79 = src.scenes_.GetEnumerator();
        while(__pos_79.MoveNext())
        {
            SceneCfgData __value_79;
            __value_79 = new SceneCfgData();
            __value_79.Clone(__pos_79.Current.Value);
            scenes_[__pos_79.Current.Key] = __value_79;
        }
    }

    /// <summary>
    /// Reads field 1 as an I16/Struct map; other fields are skipped.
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
                        scenes_ = new Map<short, SceneCfgData>(0);
                        TMap _map_80 = iprot.ReadMapBegin();
                        scenes_.Reset(_map_80.Count);
                        for(int _i_80 = 0; _i_80 < _map_80.Count; _i_80++)
                        {
                            short _key_80;
                            SceneCfgData _val_80;
                            // The key is read as I16, matching WriteI16 in Write.
                            _key_80 = iprot.ReadI16();
                            _val_80 = new SceneCfgData();
                            _val_80.Read(iprot);
                            scenes_[_key_80] = _val_80;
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
    /// Writes an I16/Struct header and then each scene key with its full struct.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SceneCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (scenes_ != null) {
            field.Name = "scenes_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, scenes_.Count));
            Map<short, SceneCfgData>.Enumerator __pos_81 = scenes_.GetEnumerator();
            while(__pos_81.MoveNext())
            {
                oprot.WriteI16(__pos_81.Current.Key);
                __pos_81.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 陷阱/传送点: its NPC class, AI, place, facing (degrees) and event scripts.
/// </summary>
public class TrapCfgData : TBase
{
    /// <summary>
    /// A short carried as I16 at field 1.
    /// </summary>
    public short class_id_ = 0;
    public int ai_id_ = 0;
    /// <summary>
    /// Created up front; Clone and Read fill it in place.
    /// </summary>
    public Coodinate2D pt_ = new Coodinate2D();
    /// <summary>
    /// A double at field 4.
    /// </summary>
    public double direction_ = 0.0;
    public string conditions_ = "";
    public string events_ = "";
    /// <summary>
    /// Fields 5 to 7 are three separate strings, each sent only when it is not null.
    /// </summary>
    public string else_events_ = "";
    /// <summary>
    /// A short at field 8, the last field.
    /// </summary>
    public short dest_scene_no_ = 0;

    public TrapCfgData()
    {
    }

    public TrapCfgData(TrapCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all eight fields; pt_ is copied into the existing instance, and the strings are
    /// shared as immutable references.
    /// </summary>
    public void Clone(TrapCfgData src)
    {
        class_id_ = src.class_id_;
        ai_id_ = src.ai_id_;
        pt_.Clone(src.pt_);
        direction_ = src.direction_;
        conditions_ = src.conditions_;
        events_ = src.events_;
        else_events_ = src.else_events_;
        dest_scene_no_ = src.dest_scene_no_;
    }

    /// <summary>
    /// Reads fields 1 to 8 by type; pt_ is read in place.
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
                    if (field.Type == TType.Struct) {
                        pt_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Double) {
                        direction_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.String) {
                        conditions_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.String) {
                        events_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.String) {
                        else_events_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I16) {
                        dest_scene_no_ = iprot.ReadI16();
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
    /// Writes the value fields always, and pt_ and the three strings only when they are not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TrapCfgData");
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
        // A null pt_ drops field 3; a reader keeps its own default coordinate.
        if (pt_ != null) {
            field.Name = "pt_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            pt_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "direction_";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(direction_);
        oprot.WriteFieldEnd();
        if (conditions_ != null) {
            field.Name = "conditions_";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(conditions_);
            oprot.WriteFieldEnd();
        }
        if (events_ != null) {
            field.Name = "events_";
            field.Type = TType.String;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(events_);
            oprot.WriteFieldEnd();
        }
        if (else_events_ != null) {
            field.Name = "else_events_";
            field.Type = TType.String;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(else_events_);
            oprot.WriteFieldEnd();
        }
        field.Name = "dest_scene_no_";
        field.Type = TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(dest_scene_no_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// AI配置: how far it sees enemies and the distance it attacks from.
/// </summary>
public class AiCfgData : TBase
{
    /// <summary>
    /// AI id, field 1.
    /// </summary>
    public int id_ = 0;
    /// <summary>
    /// Float over double at field 2, like attack_range_ at field 3.
    /// </summary>
    public float view_range_ = 0f;
    public float attack_range_ = 0f;

    public AiCfgData()
    {
    }

    public AiCfgData(AiCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the three value fields.
    /// </summary>
    public void Clone(AiCfgData src)
    {
        id_ = src.id_;
        view_range_ = src.view_range_;
        attack_range_ = src.attack_range_;
    }

    /// <summary>
    /// Reads fields 1 to 3 by type, narrowing the two doubles to float.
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
                        id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Double) {
                        view_range_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Double) {
                        attack_range_ = (float)iprot.ReadDouble();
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
    /// Writes all three fields, widening both ranges to double, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AiCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(id_);
        oprot.WriteFieldEnd();
        field.Name = "view_range_";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(view_range_);
        oprot.WriteFieldEnd();
        field.Name = "attack_range_";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(attack_range_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// AIs by id.
/// </summary>
public class AiCfg : TBase
{
    /// <summary>
    /// AIs keyed by int at field 1.
    /// </summary>
    public Map<int, AiCfgData> ai_datas_ = new Map<int, AiCfgData>(0);

    public AiCfg()
    {
    }

    public AiCfg(AiCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map with a fresh AiCfgData per key.
    /// </summary>
    public void Clone(AiCfg src)
    {
        ai_datas_ = new Map<int, AiCfgData>(0);
        Map<int, AiCfgData>.Enumerator __pos_82 = src.ai_datas_.GetEnumerator();
        while(__pos_82.MoveNext())
        {
            AiCfgData __value_82;
            __value_82 = new AiCfgData();
            __value_82.Clone(__pos_82.Current.Value);
            ai_datas_[__pos_82.Current.Key] = __value_82;
        }
    }

    /// <summary>
    /// Reads field 1 as an I32/Struct map.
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
                        ai_datas_ = new Map<int, AiCfgData>(0);
                        TMap _map_83 = iprot.ReadMapBegin();
                        ai_datas_.Reset(_map_83.Count);
                        for(int _i_83 = 0; _i_83 < _map_83.Count; _i_83++)
                        {
                            int _key_83;
                            AiCfgData _val_83;
                            _key_83 = iprot.ReadI32();
                            _val_83 = new AiCfgData();
                            _val_83.Read(iprot);
                            ai_datas_[_key_83] = _val_83;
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
    /// Writes an I32/Struct header and each AI key with its struct.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AiCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (ai_datas_ != null) {
            field.Name = "ai_datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, ai_datas_.Count));
            Map<int, AiCfgData>.Enumerator __pos_84 = ai_datas_.GetEnumerator();
            while(__pos_84.MoveNext())
            {
                oprot.WriteI32(__pos_84.Current.Key);
                __pos_84.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 全局常量: the revive item and its price, the boss death effect, damage coefficients, the seconds energy and power take to restore a point.
/// </summary>
public class GlobalConstCfg : TBase
{
    /// <summary>
    /// Fields 1 to 3 are ints carried as I32.
    /// </summary>
    public int respawn_item_id_ = 0;
    public int respawn_item_count_ = 0;
    public int respawn_item_increase_count_ = 0;
    /// <summary>
    /// A string at field 4, sent only when it is not null.
    /// </summary>
    public string boss_die_effect_ = "";
    /// <summary>
    /// Doubles at fields 5 and 6, kept at full precision.
    /// </summary>
    public double init_hurt_effrate_ = 0.0;
    public double coefficient_def_ = 0.0;
    /// <summary>
    /// Ints at fields 7 and 8.
    /// </summary>
    public int energy_restore_time_ = 0;
    public int power_restore_time_ = 0;
    /// <summary>
    /// Created up front; Clone and Read fill it in place.
    /// </summary>
    public PowerAndEnergyRestoreData power_and_energy_restore_ = new PowerAndEnergyRestoreData();
    public int star_up_item_id_ = 0;
    public int gold_item_id_ = 0;
    public int silver_item_id_ = 0;
    public int exp_item_id_ = 0;
    public int soul_item_id_ = 0;
    /// <summary>
    /// A short at field 15, like fields 16, 18 and 19.
    /// </summary>
    public short stars_influence_level_ = 0;
    public short player_vip_level_limit_ = 0;
    /// <summary>
    /// An sbyte at field 17, carried as Byte.
    /// </summary>
    public sbyte level_train_point_ = 0;
    public short upstar_limit_blue = 0;
    public short upstar_limit_purple = 0;
    public double stars_influence_rate_ = 0.0;
    public double servant_float_level_ = 0.0;

    public GlobalConstCfg()
    {
    }

    public GlobalConstCfg(GlobalConstCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all twenty-one fields; power_and_energy_restore_ is copied into its existing
    /// instance.
    /// </summary>
    public void Clone(GlobalConstCfg src)
    {
        respawn_item_id_ = src.respawn_item_id_;
        respawn_item_count_ = src.respawn_item_count_;
        respawn_item_increase_count_ = src.respawn_item_increase_count_;
        boss_die_effect_ = src.boss_die_effect_;
        init_hurt_effrate_ = src.init_hurt_effrate_;
        coefficient_def_ = src.coefficient_def_;
        energy_restore_time_ = src.energy_restore_time_;
        power_restore_time_ = src.power_restore_time_;
        // An in-place copy; power_and_energy_restore_ must not be null.
        power_and_energy_restore_.Clone(src.power_and_energy_restore_);
        star_up_item_id_ = src.star_up_item_id_;
        gold_item_id_ = src.gold_item_id_;
        silver_item_id_ = src.silver_item_id_;
        exp_item_id_ = src.exp_item_id_;
        soul_item_id_ = src.soul_item_id_;
        stars_influence_level_ = src.stars_influence_level_;
        player_vip_level_limit_ = src.player_vip_level_limit_;
        level_train_point_ = src.level_train_point_;
        upstar_limit_blue = src.upstar_limit_blue;
        upstar_limit_purple = src.upstar_limit_purple;
        stars_influence_rate_ = src.stars_influence_rate_;
        servant_float_level_ = src.servant_float_level_;
    }

    /// <summary>
    /// Reads fields 1 to 21 by type, each with its own case; any other ID is skipped.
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
                        respawn_item_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        respawn_item_count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        respawn_item_increase_count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.String) {
                        boss_die_effect_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Double) {
                        init_hurt_effrate_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Double) {
                        coefficient_def_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32) {
                        energy_restore_time_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I32) {
                        power_restore_time_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.Struct) {
                        // Read in place into the existing instance.
                        power_and_energy_restore_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.I32) {
                        star_up_item_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.I32) {
                        gold_item_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.I32) {
                        silver_item_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 13:
                    if (field.Type == TType.I32) {
                        exp_item_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 14:
                    if (field.Type == TType.I32) {
                        soul_item_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 15:
                    if (field.Type == TType.I16) {
                        stars_influence_level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 16:
                    if (field.Type == TType.I16) {
                        player_vip_level_limit_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 17:
                    // A Byte read into an sbyte, from -128 to 127.
                    if (field.Type == TType.Byte) {
                        level_train_point_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 18:
                    if (field.Type == TType.I16) {
                        upstar_limit_blue = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 19:
                    if (field.Type == TType.I16) {
                        upstar_limit_purple = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 20:
                    if (field.Type == TType.Double) {
                        stars_influence_rate_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 21:
                    if (field.Type == TType.Double) {
                        servant_float_level_ = iprot.ReadDouble();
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
    /// Writes all fields in ID order from 1 to 21. Only boss_die_effect_ and
    /// power_and_energy_restore_ are checked for null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("GlobalConstCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "respawn_item_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(respawn_item_id_);
        oprot.WriteFieldEnd();
        field.Name = "respawn_item_count_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(respawn_item_count_);
        oprot.WriteFieldEnd();
        field.Name = "respawn_item_increase_count_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(respawn_item_increase_count_);
        oprot.WriteFieldEnd();
        // A null boss_die_effect_ drops field 4, and the reader keeps "".
        if (boss_die_effect_ != null) {
            field.Name = "boss_die_effect_";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(boss_die_effect_);
            oprot.WriteFieldEnd();
        }
        field.Name = "init_hurt_effrate_";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(init_hurt_effrate_);
        oprot.WriteFieldEnd();
        field.Name = "coefficient_def_";
        field.Type = TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(coefficient_def_);
        oprot.WriteFieldEnd();
        field.Name = "energy_restore_time_";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(energy_restore_time_);
        oprot.WriteFieldEnd();
        field.Name = "power_restore_time_";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(power_restore_time_);
        oprot.WriteFieldEnd();
        // A null power_and_energy_restore_ drops field 9.
        if (power_and_energy_restore_ != null) {
            field.Name = "power_and_energy_restore_";
            field.Type = TType.Struct;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            power_and_energy_restore_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "star_up_item_id_";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(star_up_item_id_);
        oprot.WriteFieldEnd();
        field.Name = "gold_item_id_";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(gold_item_id_);
        oprot.WriteFieldEnd();
        field.Name = "silver_item_id_";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(silver_item_id_);
        oprot.WriteFieldEnd();
        field.Name = "exp_item_id_";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(exp_item_id_);
        oprot.WriteFieldEnd();
        field.Name = "soul_item_id_";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(soul_item_id_);
        oprot.WriteFieldEnd();
        field.Name = "stars_influence_level_";
        field.Type = TType.I16;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(stars_influence_level_);
        oprot.WriteFieldEnd();
        field.Name = "player_vip_level_limit_";
        field.Type = TType.I16;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(player_vip_level_limit_);
        oprot.WriteFieldEnd();
        field.Name = "level_train_point_";
        field.Type = TType.Byte;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(level_train_point_);
        oprot.WriteFieldEnd();
        field.Name = "upstar_limit_blue";
        field.Type = TType.I16;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(upstar_limit_blue);
        oprot.WriteFieldEnd();
        field.Name = "upstar_limit_purple";
        field.Type = TType.I16;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(upstar_limit_purple);
        oprot.WriteFieldEnd();
        field.Name = "stars_influence_rate_";
        field.Type = TType.Double;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(stars_influence_rate_);
        oprot.WriteFieldEnd();
        field.Name = "servant_float_level_";
        field.Type = TType.Double;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(servant_float_level_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 本地模式: the scene the local player starts in, its place and facing (degrees), and its data.
/// </summary>
public class LocalPlayerCfg : TBase
{
    /// <summary>
    /// A short carried as I16, field 1.
    /// </summary>
    public short scene_no_ = 0;
    /// <summary>
    /// x_, y_ and direction_ are floats carried as doubles at fields 2 to 4.
    /// </summary>
    public float x_ = 0f;
    public float y_ = 0f;
    public float direction_ = 0f;
    /// <summary>
    /// Created up front; Clone and Read fill it in place.
    /// </summary>
    public FullPlayerInfo player_data_ = new FullPlayerInfo();

    public LocalPlayerCfg()
    {
    }

    public LocalPlayerCfg(LocalPlayerCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the four numbers and copies player_data_ into its existing instance.
    /// </summary>
    public void Clone(LocalPlayerCfg src)
    {
        scene_no_ = src.scene_no_;
        x_ = src.x_;
        y_ = src.y_;
        direction_ = src.direction_;
        player_data_.Clone(src.player_data_);
    }

    /// <summary>
    /// Reads fields 1 to 5 by type; player_data_ is read in place.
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
                        scene_no_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Double) {
                        x_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Double) {
                        y_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Double) {
                        // Narrowed to float like x_ and y_.
                        direction_ = (float)iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Struct) {
                        player_data_.Read(iprot);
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
    /// Writes the four numbers always and player_data_ only when it is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("LocalPlayerCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "scene_no_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(scene_no_);
        oprot.WriteFieldEnd();
        field.Name = "x_";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(x_);
        oprot.WriteFieldEnd();
        field.Name = "y_";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(y_);
        oprot.WriteFieldEnd();
        field.Name = "direction_";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(direction_);
        oprot.WriteFieldEnd();
        if (player_data_ != null) {
            field.Name = "player_data_";
            field.Type = TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            player_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 增益配置: a buff's class and whether (1 gain, 2 loss) and over whom (0 self, 1 other) its word shows.
/// </summary>
public class BuffCfgData : TBase
{
    /// <summary>
    /// Class id, field 1 (I32).
    /// </summary>
    public int class_id_ = 0;
    /// <summary>
    /// Fields 2 and 3 are sbyte values carried as Byte.
    /// </summary>
    public sbyte show_character_ = 0;
    public sbyte show_creature_ = 0;
    /// <summary>
    /// Levels keyed by int at field 10; IDs 4 to 9 are unused.
    /// </summary>
    public Map<int, BuffLevelCfgData> levels_ = new Map<int, BuffLevelCfgData>(0);

    public BuffCfgData()
    {
    }

    public BuffCfgData(BuffCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the three numbers and rebuilds levels_ with a fresh record per key.
    /// </summary>
    public void Clone(BuffCfgData src)
    {
        class_id_ = src.class_id_;
        show_character_ = src.show_character_;
        show_creature_ = src.show_creature_;
        levels_ = new Map<int, BuffLevelCfgData>(0);
        Map<int, BuffLevelCfgData>.Enumerator __pos_901 = src.levels_.GetEnumerator();
        while(__pos_901.MoveNext())
        {
            BuffLevelCfgData __value_901;
            __value_901 = new BuffLevelCfgData();
            __value_901.Clone(__pos_901.Current.Value);
            levels_[__pos_901.Current.Key] = __value_901;
        }
    }

    /// <summary>
    /// Reads fields 1, 2, 3 and 10 by type; the levels map is rebuilt from its header count.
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
                    if (field.Type == TType.Byte) {
                        show_character_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Byte) {
                        show_creature_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // The jump from 3 to 10 matches Write.
                case 10:
                    if (field.Type == TType.Map) {
                        levels_ = new Map<int, BuffLevelCfgData>(0);
                        TMap _map_902 = iprot.ReadMapBegin();
                        levels_.Reset(_map_902.Count);
                        for(int _i_902 = 0; _i_902 < _map_902.Count; _i_902++)
                        {
                            int _key_902;
                            BuffLevelCfgData _val_902;
                            _key_902 = iprot.ReadI32();
                            _val_902 = new BuffLevelCfgData();
                            _val_902.Read(iprot);
                            levels_[_key_902] = _val_902;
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
    /// Writes the three numbers always and levels_ only when it is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("BuffCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "show_character_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(show_character_);
        oprot.WriteFieldEnd();
        field.Name = "show_creature_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(show_creature_);
        oprot.WriteFieldEnd();
        // A null levels_ drops field 10, and the reader keeps an empty map.
        if (levels_ != null) {
            field.Name = "levels_";
            field.Type = TType.Map;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, levels_.Count));
            Map<int, BuffLevelCfgData>.Enumerator __pos_903 = levels_.GetEnumerator();
            while(__pos_903.MoveNext())
            {
                oprot.WriteI32(__pos_903.Current.Key);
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
/// Buffs by class.
/// </summary>
public class BuffCfg : TBase
{
    /// <summary>
    /// Buffs keyed by int at field 1.
    /// </summary>
    public Map<int, BuffCfgData> buffs_ = new Map<int, BuffCfgData>(0);

    public BuffCfg()
    {
    }

    public BuffCfg(BuffCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map, copying each buff with its levels.
    /// </summary>
    public void Clone(BuffCfg src)
    {
        buffs_ = new Map<int, BuffCfgData>(0);
        Map<int, BuffCfgData>.Enumerator __pos_85 = src.buffs_.GetEnumerator();
        while(__pos_85.MoveNext())
        {
            BuffCfgData __value_85;
            __value_85 = new BuffCfgData();
            __value_85.Clone(__pos_85.Current.Value);
            buffs_[__pos_85.Current.Key] = __value_85;
        }
    }

    /// <summary>
    /// Reads field 1 as an I32/Struct map.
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
                        buffs_ = new Map<int, BuffCfgData>(0);
                        TMap _map_86 = iprot.ReadMapBegin();
                        buffs_.Reset(_map_86.Count);
                        for(int _i_86 = 0; _i_86 < _map_86.Count; _i_86++)
                        {
                            int _key_86;
                            BuffCfgData _val_86;
                            _key_86 = iprot.ReadI32();
                            _val_86 = new BuffCfgData();
                            _val_86.Read(iprot);
                            buffs_[_key_86] = _val_86;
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
    /// Writes an I32/Struct header and each buff key with its struct.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("BuffCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (buffs_ != null) {
            field.Name = "buffs_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, buffs_.Count));
            Map<int, BuffCfgData>.Enumerator __pos_87 = buffs_.GetEnumerator();
            while(__pos_87.MoveNext())
            {
                oprot.WriteI32(__pos_87.Current.Key);
                __pos_87.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 颜色配置: named colours as RRGGBB.
/// </summary>
public class ColorCfg : TBase
{
    /// <summary>
    /// Keyed by string, with string values; both are immutable, so copies can share them.
    /// </summary>
    public Map<string, string> colors_ = new Map<string, string>(0);

    public ColorCfg()
    {
    }

    public ColorCfg(ColorCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Makes a new map that holds the same key and value strings.
    /// </summary>
    public void Clone(ColorCfg src)
    {
        colors_ = new Map<string, string>(0);
        Map<string, string>.Enumerator __pos_88 = src.colors_.GetEnumerator();
        while(__pos_88.MoveNext())
        {
            string __value_88;
            __value_88 = __pos_88.Current.Value;
            colors_[__pos_88.Current.Key] = __value_88;
        }
    }

    /// <summary>
    /// Reads field 1 as a String/String map.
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
                        colors_ = new Map<string, string>(0);
                        TMap _map_89 = iprot.ReadMapBegin();
                        colors_.Reset(_map_89.Count);
                        for(int _i_89 = 0; _i_89 < _map_89.Count; _i_89++)
                        {
                            string _key_89;
                            string _val_89;
                            // The key string comes first, then the value string, as Write sends
                            // them.
                            _key_89 = iprot.ReadString();
                            _val_89 = iprot.ReadString();
                            colors_[_key_89] = _val_89;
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
    /// Writes a String/String header and then each key with its value.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ColorCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (colors_ != null) {
            field.Name = "colors_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.String, TType.String, colors_.Count));
            Map<string, string>.Enumerator __pos_90 = colors_.GetEnumerator();
            while(__pos_90.MoveNext())
            {
                oprot.WriteString(__pos_90.Current.Key);
                oprot.WriteString(__pos_90.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The AI an opponent plays with from a rate of its fight point to the player's upward.
/// </summary>
public class AiSelectData : TBase
{
    /// <summary>
    /// A double rate at field 1.
    /// </summary>
    public double min_rate_ = 0.0;
    public int ai_id_ = 0;

    public AiSelectData()
    {
    }

    public AiSelectData(AiSelectData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies both fields.
    /// </summary>
    public void Clone(AiSelectData src)
    {
        min_rate_ = src.min_rate_;
        ai_id_ = src.ai_id_;
    }

    /// <summary>
    /// Reads field 1 as Double and field 2 as I32.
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
                        min_rate_ = iprot.ReadDouble();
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

    /// <summary>
    /// Writes both fields, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AiSelectData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "min_rate_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(min_rate_);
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
/// AI选择: the opponents' AIs by fight-point rate, from the lowest rate up.
/// </summary>
public class AiSelectCfg : TBase
{
    /// <summary>
    /// Entries at field 1, in list order.
    /// </summary>
    public List<AiSelectData> selects_ = new List<AiSelectData>();

    public AiSelectCfg()
    {
    }

    public AiSelectCfg(AiSelectCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the list with a fresh copy of each entry, in the same order.
    /// </summary>
    public void Clone(AiSelectCfg src)
    {
        selects_ = new List<AiSelectData>();
        for(int __idx_91 = 0; __idx_91 < src.selects_.Count; __idx_91++)
        {
            AiSelectData __elem_91;
            __elem_91 = new AiSelectData();
            __elem_91.Clone(src.selects_[__idx_91]);
            selects_.Add(__elem_91);
        }
    }

    /// <summary>
    /// Reads field 1 as a struct list.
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
                    if (field.Type == TType.List) {
                        selects_ = new List<AiSelectData>();
                        TList _list_92 = iprot.ReadListBegin();
                        for(int _i_92 = 0; _i_92 < _list_92.Count; _i_92++)
                        {
                            AiSelectData _elem_92;
                            _elem_92 = new AiSelectData();
                            _elem_92.Read(iprot);
                            // Entries are added in wire order, and the code does not sort them, so
                            // any ordering by min_rate_ has to come from the data.
                            selects_.Add(_elem_92);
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
    /// Writes the list in its current order when it is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AiSelectCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (selects_ != null) {
            field.Name = "selects_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, selects_.Count));
            for(int __idx_93 = 0; __idx_93 < selects_.Count; __idx_93++)
            {
                selects_[__idx_93].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 龙塔: a tower floor's base stats for its monsters, and what passing it gives (gold, silver, stones, items).
/// </summary>
public class DragonTowerData : TBase
{
    /// <summary>
    /// A short at field 1.
    /// </summary>
    public short level_ = 0;
    public int atk_ = 0;
    public int def_ = 0;
    public int hp_ = 0;
    /// <summary>
    /// A double at field 5.
    /// </summary>
    public double skill_rate_ = 0.0;
    public int gold_ = 0;
    public int silver_ = 0;
    public int stone_ = 0;
    /// <summary>
    /// A struct list at field 9.
    /// </summary>
    public List<TaskRewardItem> items_ = new List<TaskRewardItem>();

    public DragonTowerData()
    {
    }

    public DragonTowerData(DragonTowerData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the eight numbers and rebuilds items_ with a fresh copy of each entry.
    /// </summary>
    public void Clone(DragonTowerData src)
    {
        level_ = src.level_;
        atk_ = src.atk_;
        def_ = src.def_;
        hp_ = src.hp_;
        skill_rate_ = src.skill_rate_;
        gold_ = src.gold_;
        silver_ = src.silver_;
        stone_ = src.stone_;
        items_ = new List<TaskRewardItem>();
        for(int __idx_1 = 0; __idx_1 < src.items_.Count; __idx_1++)
        {
            TaskRewardItem __elem_1;
            __elem_1 = new TaskRewardItem();
            __elem_1.Clone(src.items_[__idx_1]);
            items_.Add(__elem_1);
        }
    }

    /// <summary>
    /// Reads fields 1 to 9 by type; the items list is rebuilt when field 9 arrives.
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
                    if (field.Type == TType.I32) {
                        atk_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        def_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Double) {
                        skill_rate_ = iprot.ReadDouble();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        gold_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32) {
                        silver_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I32) {
                        stone_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.List) {
                        // The old list is dropped first.
                        items_ = new List<TaskRewardItem>();
                        TList _list_2 = iprot.ReadListBegin();
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            TaskRewardItem _elem_2;
                            _elem_2 = new TaskRewardItem();
                            _elem_2.Read(iprot);
                            items_.Add(_elem_2);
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
    /// Writes the eight numbers always and items_ only when it is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DragonTowerData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "level_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        field.Name = "atk_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(atk_);
        oprot.WriteFieldEnd();
        field.Name = "def_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(def_);
        oprot.WriteFieldEnd();
        field.Name = "hp_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_);
        oprot.WriteFieldEnd();
        field.Name = "skill_rate_";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(skill_rate_);
        oprot.WriteFieldEnd();
        field.Name = "gold_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(gold_);
        oprot.WriteFieldEnd();
        field.Name = "silver_";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(silver_);
        oprot.WriteFieldEnd();
        field.Name = "stone_";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(stone_);
        oprot.WriteFieldEnd();
        if (items_ != null) {
            field.Name = "items_";
            field.Type = TType.List;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, items_.Count));
            for(int __idx_3 = 0; __idx_3 < items_.Count; __idx_3++)
            {
                items_[__idx_3].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// How a monster class's stats follow the floor: defence rate, hurt rate, the time (s) it should live.
/// </summary>
public class DragonTowerMonsterData : TBase
{
    /// <summary>
    /// Three doubles at fields 1 to 3.
    /// </summary>
    public double defend_rate_ = 0.0;
    public double hurt_rate_ = 0.0;
    public double alive_time_ = 0.0;

    public DragonTowerMonsterData()
    {
    }

    public DragonTowerMonsterData(DragonTowerMonsterData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the three doubles.
    /// </summary>
    public void Clone(DragonTowerMonsterData src)
    {
        defend_rate_ = src.defend_rate_;
        hurt_rate_ = src.hurt_rate_;
        alive_time_ = src.alive_time_;
    }

    /// <summary>
    /// Keeps each field only when it arrives as Double.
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
                        defend_rate_ = iprot.ReadDouble();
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
    /// Writes all three doubles, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DragonTowerMonsterData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "defend_rate_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(defend_rate_);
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
/// 守城活动配置: the dragon tower's floors, its monsters and its revives.
/// </summary>
public class ActivityDefendData : TBase
{
    /// <summary>
    /// Floors keyed by short at field 1.
    /// </summary>
    public Map<short, DragonTowerData> tower_datas_ = new Map<short, DragonTowerData>(0);
    /// <summary>
    /// Monster records keyed by short at field 2; a separate map from tower_datas_.
    /// </summary>
    public Map<short, DragonTowerMonsterData> monster_datas_ = new Map<short, DragonTowerMonsterData>(0);
    /// <summary>
    /// Created up front; Clone and Read fill it in place.
    /// </summary>
    public DragonTowerRespawnData respawn_data_ = new DragonTowerRespawnData();

    public ActivityDefendData()
    {
    }

    public ActivityDefendData(ActivityDefendData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds both maps with fresh records, then copies respawn_data_ into its existing instance.
    /// </summary>
    public void Clone(ActivityDefendData src)
    {
        tower_datas_ = new Map<short, DragonTowerData>(0);
        Map<short, DragonTowerData>.Enumerator __pos_4 = src.tower_datas_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            DragonTowerData __value_4;
            __value_4 = new DragonTowerData();
            __value_4.Clone(__pos_4.Current.Value);
            tower_datas_[__pos_4.Current.Key] = __value_4;
        }
        monster_datas_ = new Map<short, DragonTowerMonsterData>(0);
        Map<short, DragonTowerMonsterData>.Enumerator __pos_5 = src.monster_datas_.GetEnumerator();
        while(__pos_5.MoveNext())
        {
            DragonTowerMonsterData __value_5;
            __value_5 = new DragonTowerMonsterData();
            __value_5.Clone(__pos_5.Current.Value);
            monster_datas_[__pos_5.Current.Key] = __value_5;
        }
        // An in-place copy; respawn_data_ must not be null.
        respawn_data_.Clone(src.respawn_data_);
    }

    /// <summary>
    /// Reads the two maps and the nested struct by ID; each map that arrives replaces the old one.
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
                        tower_datas_ = new Map<short, DragonTowerData>(0);
                        TMap _map_6 = iprot.ReadMapBegin();
                        tower_datas_.Reset(_map_6.Count);
                        for(int _i_6 = 0; _i_6 < _map_6.Count; _i_6++)
                        {
                            short _key_6;
                            DragonTowerData _val_6;
                            _key_6 = iprot.ReadI16();
                            _val_6 = new DragonTowerData();
                            _val_6.Read(iprot);
                            tower_datas_[_key_6] = _val_6;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        monster_datas_ = new Map<short, DragonTowerMonsterData>(0);
                        TMap _map_7 = iprot.ReadMapBegin();
                        monster_datas_.Reset(_map_7.Count);
                        for(int _i_7 = 0; _i_7 < _map_7.Count; _i_7++)
                        {
                            short _key_7;
                            DragonTowerMonsterData _val_7;
                            _key_7 = iprot.ReadI16();
                            _val_7 = new DragonTowerMonsterData();
                            _val_7.Read(iprot);
                            monster_datas_[_key_7] = _val_7;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Struct) {
                        respawn_data_.Read(iprot);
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
    /// Writes each map and the nested struct only when it is not null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ActivityDefendData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (tower_datas_ != null) {
            field.Name = "tower_datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, tower_datas_.Count));
            Map<short, DragonTowerData>.Enumerator __pos_8 = tower_datas_.GetEnumerator();
            while(__pos_8.MoveNext())
            {
                oprot.WriteI16(__pos_8.Current.Key);
                __pos_8.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (monster_datas_ != null) {
            field.Name = "monster_datas_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, monster_datas_.Count));
            Map<short, DragonTowerMonsterData>.Enumerator __pos_9 = monster_datas_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                oprot.WriteI16(__pos_9.Current.Key);
                __pos_9.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (respawn_data_ != null) {
            field.Name = "respawn_data_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            respawn_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 头像资源: head texture names by id.
/// </summary>
public class HeadResCfg : TBase
{
    /// <summary>
    /// Keyed by int, with string values.
    /// </summary>
    public Map<int, string> heads_ = new Map<int, string>(0);

    public HeadResCfg()
    {
    }

    public HeadResCfg(HeadResCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Makes a new map that holds the same strings.
    /// </summary>
    public void Clone(HeadResCfg src)
    {
        heads_ = new Map<int, string>(0);
        Map<int, string>.Enumerator __pos_100 = src.heads_.GetEnumerator();
        while(__pos_100.MoveNext())
        {
            string __value_100;
            __value_100 = __pos_100.Current.Value;
            heads_[__pos_100.Current.Key] = __value_100;
        }
    }

    /// <summary>
    /// Reads field 1 as an I32/String map.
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
                        heads_ = new Map<int, string>(0);
                        TMap _map_101 = iprot.ReadMapBegin();
                        heads_.Reset(_map_101.Count);
                        for(int _i_101 = 0; _i_101 < _map_101.Count; _i_101++)
                        {
                            int _key_101;
                            string _val_101;
                            _key_101 = iprot.ReadI32();
                            _val_101 = iprot.ReadString();
                            heads_[_key_101] = _val_101;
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
    /// Writes an I32/String header and then each key with its string.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HeadResCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (heads_ != null) {
            field.Name = "heads_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.String, heads_.Count));
            Map<int, string>.Enumerator __pos_102 = heads_.GetEnumerator();
            while(__pos_102.MoveNext())
            {
                oprot.WriteI32(__pos_102.Current.Key);
                oprot.WriteString(__pos_102.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 功能开放限制: how a game function opens (its open type: level, mission ...) and the value needed.
/// </summary>
public class FuncLimitData : TBase
{
    /// <summary>
    /// An sbyte type at field 1, carried as Byte.
    /// </summary>
    public sbyte open_type_ = 0;
    /// <summary>
    /// An int value at field 2.
    /// </summary>
    public int value_ = 0;

    public FuncLimitData()
    {
    }

    public FuncLimitData(FuncLimitData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies both fields.
    /// </summary>
    public void Clone(FuncLimitData src)
    {
        open_type_ = src.open_type_;
        value_ = src.value_;
    }

    /// <summary>
    /// Keeps field 1 as Byte and field 2 as I32.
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
                        open_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        value_ = iprot.ReadI32();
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
    /// Writes both fields, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("FuncLimitData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "open_type_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(open_type_);
        oprot.WriteFieldEnd();
        field.Name = "value_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(value_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The limits of the game functions by GameFunctionTypes.
/// </summary>
public class FuncLimitCfg : TBase
{
    /// <summary>
    /// Limits keyed by int at field 1.
    /// </summary>
    public Map<int, FuncLimitData> limits_ = new Map<int, FuncLimitData>(0);

    public FuncLimitCfg()
    {
    }

    public FuncLimitCfg(FuncLimitCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map with a fresh record per key.
    /// </summary>
    public void Clone(FuncLimitCfg src)
    {
        limits_ = new Map<int, FuncLimitData>(0);
        Map<int, FuncLimitData>.Enumerator __pos_103 = src.limits_.GetEnumerator();
        while(__pos_103.MoveNext())
        {
            FuncLimitData __value_103;
            __value_103 = new FuncLimitData();
            __value_103.Clone(__pos_103.Current.Value);
            limits_[__pos_103.Current.Key] = __value_103;
        }
    }

    /// <summary>
    /// Reads field 1 as an I32/Struct map.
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
                        limits_ = new Map<int, FuncLimitData>(0);
                        TMap _map_104 = iprot.ReadMapBegin();
                        limits_.Reset(_map_104.Count);
                        for(int _i_104 = 0; _i_104 < _map_104.Count; _i_104++)
                        {
                            int _key_104;
                            FuncLimitData _val_104;
                            _key_104 = iprot.ReadI32();
                            _val_104 = new FuncLimitData();
                            _val_104.Read(iprot);
                            limits_[_key_104] = _val_104;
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
    /// Writes an I32/Struct header and each limit key with its struct.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("FuncLimitCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (limits_ != null) {
            field.Name = "limits_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, limits_.Count));
            Map<int, FuncLimitData>.Enumerator __pos_105 = limits_.GetEnumerator();
            while(__pos_105.MoveNext())
            {
                oprot.WriteI32(__pos_105.Current.Key);
                __pos_105.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A preset value of the dungeons.
/// </summary>
public class DungeonPresetData : TBase
{
    /// <summary>
    /// A short at field 1, carried as I16.
    /// </summary>
    public short preset_value_ = 0;

    public DungeonPresetData()
    {
    }

    public DungeonPresetData(DungeonPresetData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the single short.
    /// </summary>
    public void Clone(DungeonPresetData src)
    {
        preset_value_ = src.preset_value_;
    }

    /// <summary>
    /// Keeps field 1 only when it arrives as I16.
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
                        preset_value_ = iprot.ReadI16();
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
    /// Writes preset_value_ as field 1, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DungeonPresetData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "preset_value_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(preset_value_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 副本预设值: the dungeons' preset values, such as how many revivals by the gods make an achievement.
/// </summary>
public class DungeonPresetValue : TBase
{
    /// <summary>
    /// Created up front; Clone and Read fill it in place.
    /// </summary>
    public DungeonPresetData max_count_for_revived_by_god_ = new DungeonPresetData();

    public DungeonPresetValue()
    {
    }

    public DungeonPresetValue(DungeonPresetValue src)
    {
        Clone(src);
    }

    /// <summary>
    /// An in-place copy; the field must not be null.
    /// </summary>
    public void Clone(DungeonPresetValue src)
    {
        max_count_for_revived_by_god_.Clone(src.max_count_for_revived_by_god_);
    }

    /// <summary>
    /// Reads field 1 as a nested struct, in place.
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
                    if (field.Type == TType.Struct) {
                        max_count_for_revived_by_god_.Read(iprot);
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
    /// Writes the nested struct only when it is not null, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DungeonPresetValue");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null field drops field 1, and a reader keeps its own default.
        if (max_count_for_revived_by_god_ != null) {
            field.Name = "max_count_for_revived_by_god_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            max_count_for_revived_by_god_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
