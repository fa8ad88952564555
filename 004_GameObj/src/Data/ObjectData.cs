using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// What a scene knows of an NPC: the CreatureInfo part, then how it dies and comes back, its attack's spread, speed (hundredths) and job.
/// </summary>
public class NpcInfo : CreatureInfo
{
    public float respawn_delay_ = 0f;
    public sbyte elite_type_ = 0;
    public double atk_float_ = 0.0;
    public short speed_ = 0;
    public sbyte job_type_ = 0;

    public NpcInfo()
    {
    }

    public NpcInfo(NpcInfo src)
    {
        Clone(src);
    }

    public void Clone(NpcInfo src)
    {
        base.Clone(src);
        respawn_delay_ = src.respawn_delay_;
        elite_type_ = src.elite_type_;
        atk_float_ = src.atk_float_;
        speed_ = src.speed_;
        job_type_ = src.job_type_;
    }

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
                    if (field.Type == TType.Double) {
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
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public override void Write(TProtocol oprot)
    {
        base.Write(oprot);
        TStruct struc = new TStruct("NpcInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "respawn_delay_";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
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

    public MonsterInfo(MonsterInfo src)
    {
        Clone(src);
    }

    public void Clone(MonsterInfo src)
    {
        base.Clone(src);
    }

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
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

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
    public int talk_script_id_ = 0;

    public FunctionNpcInfo()
    {
    }

    public FunctionNpcInfo(FunctionNpcInfo src)
    {
        Clone(src);
    }

    public void Clone(FunctionNpcInfo src)
    {
        base.Clone(src);
        talk_script_id_ = src.talk_script_id_;
    }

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
    public Map<int, LearnedSkill> learned_skills_ = new Map<int, LearnedSkill>(0);
    public Map<sbyte, ItemDataBase> learned_talents_ = new Map<sbyte, ItemDataBase>(0);
    public sbyte job_ = 0;
    public short grade_ = 0;
    public sbyte gradation_ = 0;
    public short class_id_ = 0;

    public ServantInfo()
    {
    }

    public ServantInfo(ServantInfo src)
    {
        Clone(src);
    }

    public void Clone(ServantInfo src)
    {
        base.Clone(src);
        learned_skills_ = new Map<int, LearnedSkill>(0);
        Map<int, LearnedSkill>.Enumerator __pos_1 = src.learned_skills_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            LearnedSkill __value_1;
            __value_1 = new LearnedSkill();
            __value_1.Clone(__pos_1.Current.Value);
            learned_skills_[__pos_1.Current.Key] = __value_1;
        }
        learned_talents_ = new Map<sbyte, ItemDataBase>(0);
        Map<sbyte, ItemDataBase>.Enumerator __pos_2 = src.learned_talents_.GetEnumerator();
        while(__pos_2.MoveNext())
        {
            ItemDataBase __value_2;
            __value_2 = new ItemDataBase();
            __value_2.Clone(__pos_2.Current.Value);
            learned_talents_[__pos_2.Current.Key] = __value_2;
        }
        job_ = src.job_;
        grade_ = src.grade_;
        gradation_ = src.gradation_;
        class_id_ = src.class_id_;
    }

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
                    if (field.Type == TType.Map) {
                        learned_skills_ = new Map<int, LearnedSkill>(0);
                        TMap _map_3 = iprot.ReadMapBegin();
                        learned_skills_.Reset(_map_3.Count);
                        for(int _i_3 = 0; _i_3 < _map_3.Count; _i_3++)
                        {
                            int _key_3;
                            LearnedSkill _val_3;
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

    public override void Write(TProtocol oprot)
    {
        base.Write(oprot);
        TStruct struc = new TStruct("ServantInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (learned_skills_ != null) {
            field.Name = "learned_skills_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
            Map<int, LearnedSkill>.Enumerator __pos_5 = learned_skills_.GetEnumerator();
            while(__pos_5.MoveNext())
            {
                oprot.WriteI32(__pos_5.Current.Key);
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
    public int skill_id_ = 0;
    public short skill_level_ = 0;
    public sbyte op_type_ = 0;

    public LearnedSkill()
    {
    }

    public LearnedSkill(LearnedSkill src)
    {
        Clone(src);
    }

    public void Clone(LearnedSkill src)
    {
        skill_id_ = src.skill_id_;
        skill_level_ = src.skill_level_;
        op_type_ = src.op_type_;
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
/// One item of a bag: its guid, config class and count.
/// </summary>
public class ItemDataBase : TBase
{
    public long guid_ = 0L;
    public int class_id_ = 0;
    public int count_ = 0;
    public long owner_guid_ = 0L;

    public ItemDataBase()
    {
    }

    public ItemDataBase(ItemDataBase src)
    {
        Clone(src);
    }

    public void Clone(ItemDataBase src)
    {
        guid_ = src.guid_;
        class_id_ = src.class_id_;
        count_ = src.count_;
        owner_guid_ = src.owner_guid_;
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
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A fate (缘分) of a servant and whether it is active.
/// </summary>
public class FateRelationData : TBase
{
    public short fate_id_ = 0;
    public bool active_ = false;

    public FateRelationData()
    {
    }

    public FateRelationData(FateRelationData src)
    {
        Clone(src);
    }

    public void Clone(FateRelationData src)
    {
        fate_id_ = src.fate_id_;
        active_ = src.active_;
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
/// A servant as the bag keeps it: its guid, class, status (ServantStatus), skills, fates, equipment, grade and level.
/// </summary>
public class ServantItemData : TBase
{
    public long guid_ = 0L;
    public short class_id_ = 0;
    public sbyte status_ = 0;
    public Map<int, LearnedSkill> learned_skills_ = new Map<int, LearnedSkill>(0);
    public Map<short, FateRelationData> fate_relation_ = new Map<short, FateRelationData>(0);
    public Map<sbyte, ItemDataBase> equips_ = new Map<sbyte, ItemDataBase>(0);
    public short grade_ = 0;
    public short level_ = 0;

    public ServantItemData()
    {
    }

    public ServantItemData(ServantItemData src)
    {
        Clone(src);
    }

    public void Clone(ServantItemData src)
    {
        guid_ = src.guid_;
        class_id_ = src.class_id_;
        status_ = src.status_;
        learned_skills_ = new Map<int, LearnedSkill>(0);
        Map<int, LearnedSkill>.Enumerator __pos_7 = src.learned_skills_.GetEnumerator();
        while(__pos_7.MoveNext())
        {
            LearnedSkill __value_7;
            __value_7 = new LearnedSkill();
            __value_7.Clone(__pos_7.Current.Value);
            learned_skills_[__pos_7.Current.Key] = __value_7;
        }
        fate_relation_ = new Map<short, FateRelationData>(0);
        Map<short, FateRelationData>.Enumerator __pos_8 = src.fate_relation_.GetEnumerator();
        while(__pos_8.MoveNext())
        {
            FateRelationData __value_8;
            __value_8 = new FateRelationData();
            __value_8.Clone(__pos_8.Current.Value);
            fate_relation_[__pos_8.Current.Key] = __value_8;
        }
        equips_ = new Map<sbyte, ItemDataBase>(0);
        Map<sbyte, ItemDataBase>.Enumerator __pos_9 = src.equips_.GetEnumerator();
        while(__pos_9.MoveNext())
        {
            ItemDataBase __value_9;
            __value_9 = new ItemDataBase();
            __value_9.Clone(__pos_9.Current.Value);
            equips_[__pos_9.Current.Key] = __value_9;
        }
        grade_ = src.grade_;
        level_ = src.level_;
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
                        TMap _map_10 = iprot.ReadMapBegin();
                        learned_skills_.Reset(_map_10.Count);
                        for(int _i_10 = 0; _i_10 < _map_10.Count; _i_10++)
                        {
                            int _key_10;
                            LearnedSkill _val_10;
                            _key_10 = iprot.ReadI32();
                            _val_10 = new LearnedSkill();
                            _val_10.Read(iprot);
                            learned_skills_[_key_10] = _val_10;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Map) {
                        fate_relation_ = new Map<short, FateRelationData>(0);
                        TMap _map_11 = iprot.ReadMapBegin();
                        fate_relation_.Reset(_map_11.Count);
                        for(int _i_11 = 0; _i_11 < _map_11.Count; _i_11++)
                        {
                            short _key_11;
                            FateRelationData _val_11;
                            _key_11 = iprot.ReadI16();
                            _val_11 = new FateRelationData();
                            _val_11.Read(iprot);
                            fate_relation_[_key_11] = _val_11;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Map) {
                        equips_ = new Map<sbyte, ItemDataBase>(0);
                        TMap _map_12 = iprot.ReadMapBegin();
                        equips_.Reset(_map_12.Count);
                        for(int _i_12 = 0; _i_12 < _map_12.Count; _i_12++)
                        {
                            sbyte _key_12;
                            ItemDataBase _val_12;
                            _key_12 = iprot.ReadByte();
                            _val_12 = new ItemDataBase();
                            _val_12.Read(iprot);
                            equips_[_key_12] = _val_12;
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
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
            Map<int, LearnedSkill>.Enumerator __pos_13 = learned_skills_.GetEnumerator();
            while(__pos_13.MoveNext())
            {
                oprot.WriteI32(__pos_13.Current.Key);
                __pos_13.Current.Value.Write(oprot);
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
            Map<short, FateRelationData>.Enumerator __pos_14 = fate_relation_.GetEnumerator();
            while(__pos_14.MoveNext())
            {
                oprot.WriteI16(__pos_14.Current.Key);
                __pos_14.Current.Value.Write(oprot);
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
            Map<sbyte, ItemDataBase>.Enumerator __pos_15 = equips_.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteByte(__pos_15.Current.Key);
                __pos_15.Current.Value.Write(oprot);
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
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// What a player of a PvP fight gets at its end: its name and points.
/// </summary>
public class PvpPlayerRewardInfo : TBase
{
    public long player_id_ = 0L;
    public string name_ = "";
    public int pvp_point_ = 0;

    public PvpPlayerRewardInfo()
    {
    }

    public PvpPlayerRewardInfo(PvpPlayerRewardInfo src)
    {
        Clone(src);
    }

    public void Clone(PvpPlayerRewardInfo src)
    {
        player_id_ = src.player_id_;
        name_ = src.name_;
        pvp_point_ = src.pvp_point_;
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
