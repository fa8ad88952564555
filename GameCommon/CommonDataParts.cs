/*
 * Defines Thrift-serializable data structs that all follow the same pattern: a default
 * constructor, a copy constructor that hands off to Clone, a Read that decodes fields from a
 * TProtocol by numeric field ID, and a Write that encodes them in ID order. Read loops over
 * incoming fields until the Stop marker and dispatches on ID and wire type. It skips anything
 * unknown or mistyped, so a stream with extra or differently typed fields still decodes. Write
 * always emits value-type fields, omits reference fields that are null, and ends with Stop.
 * Several structs here declare no fields, so they discard whatever arrives and write only an empty
 * struct.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A player's servants as an opponent fights with them: the fighting ones and the assisting ones.
/// </summary>
public class FightServant : TBase
{
    /// <summary>
    /// Field ID 1 on the wire, sent as a list of ServantItemData structs. It starts empty rather
    /// than null, so a fresh instance writes an empty list instead of leaving the field out.
    /// </summary>
    public List<ServantItemData> fight_servants_ = new List<ServantItemData>();
    /// <summary>
    /// Field ID 2 on the wire, encoded the same way as fight_servants_. It also starts empty, not
    /// null.
    /// </summary>
    public List<ServantItemData> assist_servants_ = new List<ServantItemData>();

    public FightServant()
    {
    }

    /// <summary>
    /// src must be non-null, because Clone reads its lists at once.
    /// </summary>
    public FightServant(FightServant src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both lists are replaced by new ones and filled with fresh ServantItemData objects, each
    /// cloned from src's element at the same index. Order is kept, and the copy never shares a list
    /// object with src, so adding to or removing from one leaves the other unchanged.
    /// </summary>
    public void Clone(FightServant src)
    {
        fight_servants_ = new List<ServantItemData>();
        for(int __idx_1 = 0; __idx_1 < src.fight_servants_.Count; __idx_1++)
        {
            ServantItemData __elem_1;
            __elem_1 = new ServantItemData();
            __elem_1.Clone(src.fight_servants_[__idx_1]);
            fight_servants_.Add(__elem_1);
        }
        assist_servants_ = new List<ServantItemData>();
        for(int __idx_2 = 0; __idx_2 < src.assist_servants_.Count; __idx_2++)
        {
            ServantItemData __elem_2;
            __elem_2 = new ServantItemData();
            __elem_2.Clone(src.assist_servants_[__idx_2]);
            assist_servants_.Add(__elem_2);
        }
    }

    /// <summary>
    /// Fields absent from the stream keep whatever this instance already holds. A list that is
    /// present replaces the old list entirely rather than appending to it, e.g. reading a
    /// two-element field 1 into an instance holding five servants leaves exactly two.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // Stop is the marker Write emits after its last field, and it is the only way out of
            // this loop.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // If field 1 arrives with a wire type other than List, the whole value is
                    // skipped and fight_servants_ keeps its previous contents.
                    if (field.Type == TType.List) {
                        fight_servants_ = new List<ServantItemData>();
                        // The list header carries the element count, and the loop consumes exactly
                        // that many struct bodies, e.g. a count of 3 reads three ServantItemData
                        // values before ReadListEnd.
                        TList _list_3 = iprot.ReadListBegin();
                        for(int _i_3 = 0; _i_3 < _list_3.Count; _i_3++)
                        {
                            ServantItemData _elem_3;
                            _elem_3 = new ServantItemData();
                            _elem_3.Read(iprot);
                            fight_servants_.Add(_elem_3);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // Same guard and rebuild as field 1, applied to assist_servants_.
                    if (field.Type == TType.List) {
                        assist_servants_ = new List<ServantItemData>();
                        TList _list_4 = iprot.ReadListBegin();
                        for(int _i_4 = 0; _i_4 < _list_4.Count; _i_4++)
                        {
                            ServantItemData _elem_4;
                            _elem_4 = new ServantItemData();
                            _elem_4.Read(iprot);
                            assist_servants_.Add(_elem_4);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown IDs are consumed by Skip, so the stream stays positioned at the next
                // field header.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Every ReadFieldBegin that did not return Stop is closed here, whether the field was
            // decoded or skipped.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// The single TField object is reused, with its name, type and ID overwritten before each
    /// WriteFieldBegin.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("FightServant");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null list is left out entirely. A reader then keeps its own value for field 1, which
        // is an empty list on a freshly built object.
        if (fight_servants_ != null) {
            field.Name = "fight_servants_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header declares Struct elements and the current Count. The count must equal the
            // number of bodies that follow, because the reader loops exactly that many times.
            // Every element must be non-null, since Write is called on each one.
            oprot.WriteListBegin(new TList(TType.Struct, fight_servants_.Count));
            for(int __idx_5 = 0; __idx_5 < fight_servants_.Count; __idx_5++)
            {
                fight_servants_[__idx_5].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        // Field 2 follows the same null check and layout as field 1.
        if (assist_servants_ != null) {
            field.Name = "assist_servants_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, assist_servants_.Count));
            for(int __idx_6 = 0; __idx_6 < assist_servants_.Count; __idx_6++)
            {
                assist_servants_[__idx_6].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        // Without the Stop marker the reader's loop would run on into whatever data follows this
        // struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Reward pool of the offline PvP config.
/// </summary>
public class GeneralRewardPool : TBase
{
    /// <summary>
    /// The struct declares no fields, so an instance carries no data.
    /// </summary>
    public GeneralRewardPool()
    {
    }

    public GeneralRewardPool(GeneralRewardPool src)
    {
        Clone(src);
    }

    /// <summary>
    /// There is nothing to copy, because the struct has no fields.
    /// </summary>
    public void Clone(GeneralRewardPool src)
    {
    }

    /// <summary>
    /// No IDs are known, so every incoming field falls to the default branch and is skipped. The
    /// struct's content is consumed and discarded, and the stream is left positioned just after it.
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
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Produces an empty struct: only the begin marker, Stop and the end marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("GeneralRewardPool");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A time limit of the offline PvP config.
/// </summary>
public class TimeLimit : TBase
{
    /// <summary>
    /// Like GeneralRewardPool, this struct has no fields.
    /// </summary>
    public TimeLimit()
    {
    }

    public TimeLimit(TimeLimit src)
    {
        Clone(src);
    }

    /// <summary>
    /// This is empty because there are no fields to copy.
    /// </summary>
    public void Clone(TimeLimit src)
    {
    }

    /// <summary>
    /// Any fields present on the wire are skipped, which still advances the stream past the whole
    /// struct.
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
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes no fields, only Stop between the struct markers.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TimeLimit");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Config of one hegemony building; gain_cd_limit_ is in hours.
/// </summary>
public class HegemonyBuildCfgData : TBase
{
    /// <summary>
    /// Field ID 1, sent as I32. It is always written because it is a value type.
    /// </summary>
    public int ai_id_ = 0;
    /// <summary>
    /// Field ID 2, sent as a 16-bit I16.
    /// </summary>
    public short build_class_id_ = 0;
    /// <summary>
    /// Field ID 3, sent as I32.
    /// </summary>
    public int gain_cd_limit_ = 0;
    /// <summary>
    /// Field ID 4. It is the only scalar Write can omit, which happens when the value is null.
    /// </summary>
    public string name_ = "";
    /// <summary>
    /// This field and max_level_ below are field IDs 5 and 6, both sent as I16.
    /// </summary>
    public short open_build_level_ = 0;
    public short max_level_ = 0;
    /// <summary>
    /// Field ID 7, a nested struct. Clone and Read both fill this existing instance in place rather
    /// than replacing it, so it must stay non-null.
    /// </summary>
    public HegemonyNpcGenCfgData build_gen_ = new HegemonyNpcGenCfgData();
    /// <summary>
    /// Field ID 8: I16 keys mapped to BuildProduceData structs.
    /// </summary>
    public Map<short, BuildProduceData> level_data_ = new Map<short, BuildProduceData>(0);
    /// <summary>
    /// Field ID 9: sbyte keys, sent with Thrift's Byte type, mapped to HegemonyServantGenCfgData
    /// structs.
    /// </summary>
    public Map<sbyte, HegemonyServantGenCfgData> servant_gen_ = new Map<sbyte, HegemonyServantGenCfgData>(0);
    /// <summary>
    /// Field ID 10: keys are encoded like those of servant_gen_, and values are
    /// TrainingConditionCfgData structs.
    /// </summary>
    public Map<sbyte, TrainingConditionCfgData> defend_pos_condition_ = new Map<sbyte, TrainingConditionCfgData>(0);

    public HegemonyBuildCfgData()
    {
    }

    public HegemonyBuildCfgData(HegemonyBuildCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Scalars and name_ are copied by assignment; the string is shared, but strings are immutable.
    /// build_gen_ is filled in place, while each map is rebuilt with new value objects so the
    /// copy's entries are independent of src.
    /// </summary>
    public void Clone(HegemonyBuildCfgData src)
    {
        ai_id_ = src.ai_id_;
        build_class_id_ = src.build_class_id_;
        gain_cd_limit_ = src.gain_cd_limit_;
        name_ = src.name_;
        open_build_level_ = src.open_build_level_;
        max_level_ = src.max_level_;
        build_gen_.Clone(src.build_gen_);
        level_data_ = new Map<short, BuildProduceData>(0);
        // Keys are copied as they are. Each value gets its own BuildProduceData, cloned from src's
        // value, so later edits to the copy's entries do not reach src.
        Map<short, BuildProduceData>.Enumerator __pos_1 = src.level_data_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            BuildProduceData __value_1;
            __value_1 = new BuildProduceData();
            __value_1.Clone(__pos_1.Current.Value);
            level_data_[__pos_1.Current.Key] = __value_1;
        }
        servant_gen_ = new Map<sbyte, HegemonyServantGenCfgData>(0);
        Map<sbyte, HegemonyServantGenCfgData>.Enumerator __pos_2 = src.servant_gen_.GetEnumerator();
        while(__pos_2.MoveNext())
        {
            HegemonyServantGenCfgData __value_2;
            __value_2 = new HegemonyServantGenCfgData();
            __value_2.Clone(__pos_2.Current.Value);
            servant_gen_[__pos_2.Current.Key] = __value_2;
        }
        defend_pos_condition_ = new Map<sbyte, TrainingConditionCfgData>(0);
        Map<sbyte, TrainingConditionCfgData>.Enumerator __pos_3 = src.defend_pos_condition_.GetEnumerator();
        while(__pos_3.MoveNext())
        {
            TrainingConditionCfgData __value_3;
            __value_3 = new TrainingConditionCfgData();
            __value_3.Clone(__pos_3.Current.Value);
            defend_pos_condition_[__pos_3.Current.Key] = __value_3;
        }
    }

    /// <summary>
    /// Fields absent from the stream keep their current values. For example, a stream holding only
    /// field 1 and Stop changes ai_id_ and nothing else.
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
                    // A known ID that arrives with an unexpected wire type is skipped, and the
                    // field keeps its value. For example, ai_id_ sent as I64 is discarded rather
                    // than truncated.
                    if (field.Type == TType.I32) {
                        ai_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        build_class_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        gain_cd_limit_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.String) {
                        name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I16) {
                        open_build_level_ = iprot.ReadI16();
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
                case 7:
                    if (field.Type == TType.Struct) {
                        // Decodes into the existing build_gen_ object instead of a new one.
                        build_gen_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Map) {
                        // A fresh map replaces the old one, so a received field 8 never merges
                        // with entries the instance held before. Reset is then given the header
                        // count before the entries are read.
                        level_data_ = new Map<short, BuildProduceData>(0);
                        TMap _map_4 = iprot.ReadMapBegin();
                        level_data_.Reset(_map_4.Count);
                        for(int _i_4 = 0; _i_4 < _map_4.Count; _i_4++)
                        {
                            short _key_4;
                            BuildProduceData _val_4;
                            // Each entry is a key followed by its value struct, in the same order
                            // Write emits them.
                            _key_4 = iprot.ReadI16();
                            _val_4 = new BuildProduceData();
                            _val_4.Read(iprot);
                            level_data_[_key_4] = _val_4;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.Map) {
                        servant_gen_ = new Map<sbyte, HegemonyServantGenCfgData>(0);
                        TMap _map_5 = iprot.ReadMapBegin();
                        servant_gen_.Reset(_map_5.Count);
                        for(int _i_5 = 0; _i_5 < _map_5.Count; _i_5++)
                        {
                            sbyte _key_5;
                            HegemonyServantGenCfgData _val_5;
                            // Byte keys come back as sbyte, matching the WriteByte used for these
                            // keys on the write side.
                            _key_5 = iprot.ReadByte();
                            _val_5 = new HegemonyServantGenCfgData();
                            _val_5.Read(iprot);
                            servant_gen_[_key_5] = _val_5;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.Map) {
                        defend_pos_condition_ = new Map<sbyte, TrainingConditionCfgData>(0);
                        TMap _map_6 = iprot.ReadMapBegin();
                        defend_pos_condition_.Reset(_map_6.Count);
                        for(int _i_6 = 0; _i_6 < _map_6.Count; _i_6++)
                        {
                            sbyte _key_6;
                            TrainingConditionCfgData _val_6;
                            // The key is read the same way as servant_gen_'s keys, and the value
                            // is a TrainingConditionCfgData struct.
                            _key_6 = iprot.ReadByte();
                            _val_6 = new TrainingConditionCfgData();
                            _val_6.Read(iprot);
                            defend_pos_condition_[_key_6] = _val_6;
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
    /// The five numeric fields are always written. name_, build_gen_ and the three maps are written
    /// only when they are non-null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyBuildCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ai_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_id_);
        oprot.WriteFieldEnd();
        field.Name = "build_class_id_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(build_class_id_);
        oprot.WriteFieldEnd();
        field.Name = "gain_cd_limit_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(gain_cd_limit_);
        oprot.WriteFieldEnd();
        // If name_ is null it is not sent, and a reader keeps its own name_, which is an empty
        // string on a fresh object.
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "open_build_level_";
        field.Type = TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(open_build_level_);
        oprot.WriteFieldEnd();
        field.Name = "max_level_";
        field.Type = TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(max_level_);
        oprot.WriteFieldEnd();
        if (build_gen_ != null) {
            field.Name = "build_gen_";
            field.Type = TType.Struct;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            build_gen_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (level_data_ != null) {
            field.Name = "level_data_";
            field.Type = TType.Map;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            // The header gives the key type, the value type and the entry count. For example, with
            // levels 1 and 2 present the count is 2 and the body is key 1, its struct, key 2, its
            // struct.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, level_data_.Count));
            Map<short, BuildProduceData>.Enumerator __pos_7 = level_data_.GetEnumerator();
            while(__pos_7.MoveNext())
            {
                oprot.WriteI16(__pos_7.Current.Key);
                __pos_7.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (servant_gen_ != null) {
            field.Name = "servant_gen_";
            field.Type = TType.Map;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            // Keys are declared as Byte here, because servant_gen_ is keyed by sbyte.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, servant_gen_.Count));
            Map<sbyte, HegemonyServantGenCfgData>.Enumerator __pos_8 = servant_gen_.GetEnumerator();
            while(__pos_8.MoveNext())
            {
                oprot.WriteByte(__pos_8.Current.Key);
                __pos_8.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (defend_pos_condition_ != null) {
            field.Name = "defend_pos_condition_";
            field.Type = TType.Map;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            // Same Byte-keyed layout as servant_gen_, with TrainingConditionCfgData values.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, defend_pos_condition_.Count));
            Map<sbyte, TrainingConditionCfgData>.Enumerator __pos_9 = defend_pos_condition_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                oprot.WriteByte(__pos_9.Current.Key);
                __pos_9.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        // Stop ends the field list, so the reader's loop can finish.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Request to delete a player; the server side links extend it.
/// </summary>
public class LoginDeletePlayerRequestCG : TBase
{
    /// <summary>
    /// Field ID 1, sent as I64.
    /// </summary>
    public long account_id_ = 0L;
    /// <summary>
    /// Field ID 2, sent as I64.
    /// </summary>
    public long player_id_ = 0L;

    public LoginDeletePlayerRequestCG()
    {
    }

    public LoginDeletePlayerRequestCG(LoginDeletePlayerRequestCG src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies both ids. There are no reference fields.
    /// </summary>
    public void Clone(LoginDeletePlayerRequestCG src)
    {
        account_id_ = src.account_id_;
        player_id_ = src.player_id_;
    }

    /// <summary>
    /// An id missing from the stream, or sent with a type other than I64, keeps its current value,
    /// which is 0 on a fresh instance.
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
                        account_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        player_id_ = iprot.ReadI64();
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
    /// Both ids are always written, as value types, so a reader receives fields 1 and 2 every time.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("LoginDeletePlayerRequestCG");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Player record as the database keeps it.
/// </summary>
public class PlayerStoreInfo : TBase
{
    /// <summary>
    /// The struct declares no fields, so its encoded form is an empty struct.
    /// </summary>
    public PlayerStoreInfo()
    {
    }

    public PlayerStoreInfo(PlayerStoreInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// There are no fields, so there is nothing to copy.
    /// </summary>
    public void Clone(PlayerStoreInfo src)
    {
    }

    /// <summary>
    /// Every incoming field is skipped, so the reader only moves past the struct.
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
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes an empty struct that ends with Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PlayerStoreInfo");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Relation list of a player as the database keeps it.
/// </summary>
public class RelationListInfo : TBase
{
    /// <summary>
    /// Another field-less struct; Read and Write handle only the struct framing.
    /// </summary>
    public RelationListInfo()
    {
    }

    public RelationListInfo(RelationListInfo src)
    {
        Clone(src);
    }

    public void Clone(RelationListInfo src)
    {
    }

    /// <summary>
    /// Whatever fields arrive are consumed and dropped.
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
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Only the begin marker, Stop and the end marker are written.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RelationListInfo");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One entry of the level ranking as the database keeps it.
/// </summary>
public class PersonalLevelRankData : TBase
{
    /// <summary>
    /// The struct has no fields, so Clone, Read and Write carry no data.
    /// </summary>
    public PersonalLevelRankData()
    {
    }

    public PersonalLevelRankData(PersonalLevelRankData src)
    {
        Clone(src);
    }

    public void Clone(PersonalLevelRankData src)
    {
    }

    /// <summary>
    /// All incoming fields are skipped, so the stream ends up just after this struct.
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
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the empty struct framing with Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PersonalLevelRankData");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
