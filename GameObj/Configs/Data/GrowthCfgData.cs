/*
 * Defines growth-related config records and their Thrift serialization: equipment attributes and
 * star grades, guide tips, atlas entries and their ways to obtain, hero missions, buff levels,
 * servant fight counts, servant grades and energy transfer. Each record type has a copy
 * constructor that calls Clone, a Read that fills members from a protocol by field id, and a Write
 * that emits them under the same ids. The table types EquipStarUpCfg, EnhanceFightingCfgData,
 * AtlasHandBookFateCfgData, FateIntroductionCfgData and ServantGradeLevelUpCfg each wrap one map.
 * Their Read, Write and Clone delegate each entry to the record type's own methods, so a record's
 * wire layout is defined in one place.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// An attribute of an equipment: its type (AttrTypes) and value (a rate's in ten-thousandths).
/// </summary>
public class EquipAttrData : TBase
{
    /// <summary>
    /// Carried as a Thrift byte, so attribute types fit in -128 to 127.
    /// </summary>
    public sbyte attr_type_ = 0;
    /// <summary>
    /// For a rate type, 250 stands for 250 / 10000 = 2.5%.
    /// </summary>
    public int val_ = 0;

    public EquipAttrData()
    {
    }

    public EquipAttrData(EquipAttrData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both members are value types, so this is a full copy. A null src throws
    /// NullReferenceException.
    /// </summary>
    public void Clone(EquipAttrData src)
    {
        attr_type_ = src.attr_type_;
        val_ = src.val_;
    }

    /// <summary>
    /// Field 1 must arrive as a byte and field 2 as an i32. Any other type, or any other id, is
    /// skipped and the member keeps its prior value, so a fresh record whose stream lacks val_
    /// reads it as 0.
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
                        attr_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        val_ = iprot.ReadI32();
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
    /// Both members are always written, so a record written here and read back yields the same two
    /// values.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("EquipAttrData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "attr_type_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(attr_type_);
        oprot.WriteFieldEnd();
        field.Name = "val_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(val_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A star grade of equipment: the silver, star-up items and equipment (of at least a quality) its next star costs, and the rate it adds to the rate attributes (ten-thousandths).
/// </summary>
public class EquipStarUpData : TBase
{
    /// <summary>
    /// Unlike most members here, these names have no trailing underscore. Write puts the same names
    /// into its field descriptors, while Read matches only the numeric ids 1 to 5.
    /// </summary>
    public int expend_money = 0;
    public int expend_item_num = 0;
    public int expend_equip_num = 0;
    /// <summary>
    /// Travels as a byte under field 4: the lowest quality that each consumed equipment must have.
    /// </summary>
    public sbyte expend_equip_quality = 0;
    /// <summary>
    /// In ten-thousandths: 300 adds 300 / 10000 = 3% to the rate attributes.
    /// </summary>
    public int add_exter_attr = 0;

    public EquipStarUpData()
    {
    }

    public EquipStarUpData(EquipStarUpData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the five numbers. No collection is involved, so the copy is already independent.
    /// </summary>
    public void Clone(EquipStarUpData src)
    {
        expend_money = src.expend_money;
        expend_item_num = src.expend_item_num;
        expend_equip_num = src.expend_equip_num;
        expend_equip_quality = src.expend_equip_quality;
        add_exter_attr = src.add_exter_attr;
    }

    /// <summary>
    /// Ids 1, 2, 3 and 5 are i32 and id 4 is a byte. A mismatch skips that value and leaves the
    /// member unchanged, so a stream that sent the quality as an i32 would leave
    /// expend_equip_quality at its prior value.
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
                        expend_money = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        expend_item_num = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        expend_equip_num = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Byte) {
                        expend_equip_quality = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        add_exter_attr = iprot.ReadI32();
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
    /// Writes all five fields unconditionally, in id order, so zero costs still go on the wire.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("EquipStarUpData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "expend_money";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(expend_money);
        oprot.WriteFieldEnd();
        field.Name = "expend_item_num";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(expend_item_num);
        oprot.WriteFieldEnd();
        field.Name = "expend_equip_num";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(expend_equip_num);
        oprot.WriteFieldEnd();
        field.Name = "expend_equip_quality";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(expend_equip_quality);
        oprot.WriteFieldEnd();
        field.Name = "add_exter_attr";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(add_exter_attr);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The star grades by star.
/// </summary>
public class EquipStarUpCfg : TBase
{
    /// <summary>
    /// Keyed by star, an i16 on the wire; each value is that star's cost and bonus record.
    /// </summary>
    public Map<short, EquipStarUpData> datas_ = new Map<short, EquipStarUpData>(0);

    public EquipStarUpCfg()
    {
    }

    public EquipStarUpCfg(EquipStarUpCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map: each record is cloned under its key, so later edits to the copy's records
    /// leave the source's untouched.
    /// </summary>
    public void Clone(EquipStarUpCfg src)
    {
        datas_ = new Map<short, EquipStarUpData>(0);
        Map<short, EquipStarUpData>.Enumerator __pos_1 = src.datas_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            EquipStarUpData __value_1;
            __value_1 = new EquipStarUpData();
            __value_1.Clone(__pos_1.Current.Value);
            datas_[__pos_1.Current.Key] = __value_1;
        }
    }

    /// <summary>
    /// Field 1 as a map replaces datas_ outright, and each entry is a short key followed by an
    /// EquipStarUpData read in place. Any other field, or field 1 of another type, is skipped, and
    /// datas_ keeps its old contents.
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
                        datas_ = new Map<short, EquipStarUpData>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        datas_.Reset(_map_2.Count);
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            short _key_2;
                            EquipStarUpData _val_2;
                            _key_2 = iprot.ReadI16();
                            _val_2 = new EquipStarUpData();
                            _val_2.Read(iprot);
                            datas_[_key_2] = _val_2;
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
    /// Leaves field 1 out entirely when datas_ is null, so reading that output back leaves the
    /// reader's own datas_ as it was.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("EquipStarUpCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (datas_ != null) {
            field.Name = "datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, datas_.Count));
            Map<short, EquipStarUpData>.Enumerator __pos_3 = datas_.GetEnumerator();
            while(__pos_3.MoveNext())
            {
                oprot.WriteI16(__pos_3.Current.Key);
                __pos_3.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A tip of the "become stronger" guide: its tab's name and icon, its title, text and icon, and the screen it opens (target).
/// </summary>
public class EnhanceFighting : TBase
{
    /// <summary>
    /// The five strings default to empty, not null, so Write emits them unless a caller assigns
    /// null.
    /// </summary>
    public string type_name_ = "";
    public string tab_icon_path_ = "";
    public string title_ = "";
    public string describe_ = "";
    public string icon_path_ = "";
    /// <summary>
    /// Written as a byte, so the range is -128 to 127. Unlike the strings, it is always written.
    /// </summary>
    public sbyte target_type_ = 0;

    public EnhanceFighting()
    {
    }

    public EnhanceFighting(EnhanceFighting src)
    {
        Clone(src);
    }

    /// <summary>
    /// All members are strings or a byte, so copying references is enough: strings are immutable,
    /// and the copy can be changed without touching the source.
    /// </summary>
    public void Clone(EnhanceFighting src)
    {
        type_name_ = src.type_name_;
        tab_icon_path_ = src.tab_icon_path_;
        title_ = src.title_;
        describe_ = src.describe_;
        icon_path_ = src.icon_path_;
        target_type_ = src.target_type_;
    }

    /// <summary>
    /// Ids 1 to 5 are strings and id 6 is a byte. A string is taken only when its field arrives as
    /// a string. A missing string field keeps the member's current value, which for a new instance
    /// is the empty string.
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
                        type_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        tab_icon_path_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        title_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.String) {
                        describe_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.String) {
                        icon_path_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Byte) {
                        target_type_ = iprot.ReadByte();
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
    /// Each non-null string is written under its id. A null one is left out rather than written
    /// empty, and a reader then keeps its current value. target_type_ always follows last, as id 6.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("EnhanceFighting");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (type_name_ != null) {
            field.Name = "type_name_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(type_name_);
            oprot.WriteFieldEnd();
        }
        if (tab_icon_path_ != null) {
            field.Name = "tab_icon_path_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(tab_icon_path_);
            oprot.WriteFieldEnd();
        }
        if (title_ != null) {
            field.Name = "title_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(title_);
            oprot.WriteFieldEnd();
        }
        if (describe_ != null) {
            field.Name = "describe_";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(describe_);
            oprot.WriteFieldEnd();
        }
        if (icon_path_ != null) {
            field.Name = "icon_path_";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(icon_path_);
            oprot.WriteFieldEnd();
        }
        field.Name = "target_type_";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(target_type_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The tips by tab (0 the overview).
/// </summary>
public class EnhanceFightingCfgData : TBase
{
    /// <summary>
    /// Maps a tab number to the ordered list of its tips. The list order is kept through Read,
    /// Write and Clone.
    /// </summary>
    public Map<sbyte, List<EnhanceFighting>> data_ = new Map<sbyte, List<EnhanceFighting>>(0);

    public EnhanceFightingCfgData()
    {
    }

    public EnhanceFightingCfgData(EnhanceFightingCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies two levels deep: each tab gets a new list, and each tip in it a new EnhanceFighting
    /// cloned from the source, so neither the lists nor the tips are shared. A null list in the
    /// source throws at its Count.
    /// </summary>
    public void Clone(EnhanceFightingCfgData src)
    {
        data_ = new Map<sbyte, List<EnhanceFighting>>(0);
        Map<sbyte, List<EnhanceFighting>>.Enumerator __pos_4 = src.data_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            List<EnhanceFighting> __value_4;
            __value_4 = new List<EnhanceFighting>();
            for(int __idx_5 = 0; __idx_5 < __pos_4.Current.Value.Count; __idx_5++)
            {
                EnhanceFighting __elem_5;
                __elem_5 = new EnhanceFighting();
                __elem_5.Clone(__pos_4.Current.Value[__idx_5]);
                __value_4.Add(__elem_5);
            }
            data_[__pos_4.Current.Key] = __value_4;
        }
    }

    /// <summary>
    /// Reads a map with byte keys and list values. For each key it reads the list header, then that
    /// many tips, then the list end, before going on to the next key. The count in each header
    /// drives the loop, so a list of zero tips yields an empty list stored under its key.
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
                        data_ = new Map<sbyte, List<EnhanceFighting>>(0);
                        TMap _map_6 = iprot.ReadMapBegin();
                        data_.Reset(_map_6.Count);
                        for(int _i_6 = 0; _i_6 < _map_6.Count; _i_6++)
                        {
                            sbyte _key_6;
                            List<EnhanceFighting> _val_6;
                            _key_6 = iprot.ReadByte();
                            _val_6 = new List<EnhanceFighting>();
                            TList _list_7 = iprot.ReadListBegin();
                            for(int _i_7 = 0; _i_7 < _list_7.Count; _i_7++)
                            {
                                EnhanceFighting _elem_7;
                                _elem_7 = new EnhanceFighting();
                                _elem_7.Read(iprot);
                                _val_6.Add(_elem_7);
                            }
                            iprot.ReadListEnd();
                            data_[_key_6] = _val_6;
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
        TStruct struc = new TStruct("EnhanceFightingCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The outer header declares byte keys and list values. Each value then writes its own
            // header with struct elements and the list's Count, which Read uses to know how many
            // tips follow.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, data_.Count));
            Map<sbyte, List<EnhanceFighting>>.Enumerator __pos_8 = data_.GetEnumerator();
            while(__pos_8.MoveNext())
            {
                oprot.WriteByte(__pos_8.Current.Key);
                oprot.WriteListBegin(new TList(TType.Struct, __pos_8.Current.Value.Count));
                for(int __idx_9 = 0; __idx_9 < __pos_8.Current.Value.Count; __idx_9++)
                {
                    __pos_8.Current.Value[__idx_9].Write(oprot);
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

/// <summary>
/// An entry of the atlas: its class (servant, talent or equipment) and the servants of its fates.
/// </summary>
public class AtlasHandBookFate : TBase
{
    /// <summary>
    /// Written as an i32. The inner maps of AtlasHandBookFateCfgData are also keyed by a class, as
    /// an i32.
    /// </summary>
    public int class_id_ = 0;
    /// <summary>
    /// Servant ids, one i32 each. Write leaves the field out when the list is null.
    /// </summary>
    public List<int> related_ids_ = new List<int>();

    public AtlasHandBookFate()
    {
    }

    public AtlasHandBookFate(AtlasHandBookFate src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the class id and rebuilds related_ids_ element by element, so adding to the copy's
    /// list leaves the source's list unchanged.
    /// </summary>
    public void Clone(AtlasHandBookFate src)
    {
        class_id_ = src.class_id_;
        related_ids_ = new List<int>();
        for(int __idx_10 = 0; __idx_10 < src.related_ids_.Count; __idx_10++)
        {
            int __elem_10;
            __elem_10 = src.related_ids_[__idx_10];
            related_ids_.Add(__elem_10);
        }
    }

    /// <summary>
    /// Field 1 is an i32 and field 2 a list of i32. The list is replaced only when field 2 arrives
    /// as a list; otherwise the current one stays.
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
                    if (field.Type == TType.List) {
                        related_ids_ = new List<int>();
                        TList _list_11 = iprot.ReadListBegin();
                        for(int _i_11 = 0; _i_11 < _list_11.Count; _i_11++)
                        {
                            int _elem_11;
                            _elem_11 = iprot.ReadI32();
                            related_ids_.Add(_elem_11);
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
    /// class_id_ is always written. related_ids_ follows only when non-null, so an empty list is
    /// still written with a count of 0.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AtlasHandBookFate");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        if (related_ids_ != null) {
            field.Name = "related_ids_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.I32, related_ids_.Count));
            for(int __idx_12 = 0; __idx_12 < related_ids_.Count; __idx_12++)
            {
                oprot.WriteI32(related_ids_[__idx_12]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The atlas entries by kind (AtlasHandBookFateType) and class.
/// </summary>
public class AtlasHandBookFateCfgData : TBase
{
    /// <summary>
    /// A two-level index: the outer byte key is the entry kind and the inner i32 key the class, so
    /// a lookup needs both, as in data_[kind][classId].
    /// </summary>
    public Map<sbyte, Map<int, AtlasHandBookFate>> data_ = new Map<sbyte, Map<int, AtlasHandBookFate>>(0);

    public AtlasHandBookFateCfgData()
    {
    }

    public AtlasHandBookFateCfgData(AtlasHandBookFateCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds both map levels and clones every entry, so the copy shares neither inner maps nor
    /// records with the source.
    /// </summary>
    public void Clone(AtlasHandBookFateCfgData src)
    {
        data_ = new Map<sbyte, Map<int, AtlasHandBookFate>>(0);
        Map<sbyte, Map<int, AtlasHandBookFate>>.Enumerator __pos_13 = src.data_.GetEnumerator();
        while(__pos_13.MoveNext())
        {
            Map<int, AtlasHandBookFate> __value_13;
            __value_13 = new Map<int, AtlasHandBookFate>(0);
            Map<int, AtlasHandBookFate>.Enumerator __pos_14 = __pos_13.Current.Value.GetEnumerator();
            while(__pos_14.MoveNext())
            {
                AtlasHandBookFate __value_14;
                __value_14 = new AtlasHandBookFate();
                __value_14.Clone(__pos_14.Current.Value);
                __value_13[__pos_14.Current.Key] = __value_14;
            }
            data_[__pos_13.Current.Key] = __value_13;
        }
    }

    /// <summary>
    /// Reads the outer map header, then for each kind its byte key, an inner map header, that many
    /// pairs of an i32 key and an AtlasHandBookFate, and the inner map end. The begin and end calls
    /// must nest in this order for the protocol to stay aligned.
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
                        data_ = new Map<sbyte, Map<int, AtlasHandBookFate>>(0);
                        TMap _map_15 = iprot.ReadMapBegin();
                        data_.Reset(_map_15.Count);
                        for(int _i_15 = 0; _i_15 < _map_15.Count; _i_15++)
                        {
                            sbyte _key_15;
                            Map<int, AtlasHandBookFate> _val_15;
                            _key_15 = iprot.ReadByte();
                            _val_15 = new Map<int, AtlasHandBookFate>(0);
                            TMap _map_16 = iprot.ReadMapBegin();
                            _val_15.Reset(_map_16.Count);
                            for(int _i_16 = 0; _i_16 < _map_16.Count; _i_16++)
                            {
                                int _key_16;
                                AtlasHandBookFate _val_16;
                                _key_16 = iprot.ReadI32();
                                _val_16 = new AtlasHandBookFate();
                                _val_16.Read(iprot);
                                _val_15[_key_16] = _val_16;
                            }
                            iprot.ReadMapEnd();
                            data_[_key_15] = _val_15;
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
        TStruct struc = new TStruct("AtlasHandBookFateCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The outer header declares byte keys with map values. Each inner map then writes its
            // own header with i32 keys, struct values and its Count. A null inner map would throw
            // at its Count.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Map, data_.Count));
            Map<sbyte, Map<int, AtlasHandBookFate>>.Enumerator __pos_17 = data_.GetEnumerator();
            while(__pos_17.MoveNext())
            {
                oprot.WriteByte(__pos_17.Current.Key);
                oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, __pos_17.Current.Value.Count));
                Map<int, AtlasHandBookFate>.Enumerator __pos_18 = __pos_17.Current.Value.GetEnumerator();
                while(__pos_18.MoveNext())
                {
                    oprot.WriteI32(__pos_18.Current.Key);
                    __pos_18.Current.Value.Write(oprot);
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
/// A way to obtain an atlas entry: its kind (a mission, a shop ...) and what it names (a scene, an item ...).
/// </summary>
public class FateIntroduction : TBase
{
    /// <summary>
    /// What related_data_ refers to depends on this kind, so the two values only mean something
    /// together.
    /// </summary>
    public sbyte target_type_ = 0;
    public int related_data_ = 0;

    public FateIntroduction()
    {
    }

    public FateIntroduction(FateIntroduction src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both members are value types, so the copy is complete.
    /// </summary>
    public void Clone(FateIntroduction src)
    {
        target_type_ = src.target_type_;
        related_data_ = src.related_data_;
    }

    /// <summary>
    /// Field 1 is taken as a byte and field 2 as an i32. Anything else is skipped, and the member
    /// keeps its previous value.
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
                        target_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        related_data_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("FateIntroduction");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "target_type_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(target_type_);
        oprot.WriteFieldEnd();
        field.Name = "related_data_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(related_data_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The ways to obtain by class.
/// </summary>
public class FateIntroductionCfgData : TBase
{
    /// <summary>
    /// Keyed by class (an i32). A class can list several ways to obtain, kept in order.
    /// </summary>
    public Map<int, List<FateIntroduction>> data_ = new Map<int, List<FateIntroduction>>(0);

    public FateIntroductionCfgData()
    {
    }

    public FateIntroductionCfgData(FateIntroductionCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Each list and each record is new in the copy, so editing the copy's ways to obtain leaves
    /// the source unchanged.
    /// </summary>
    public void Clone(FateIntroductionCfgData src)
    {
        data_ = new Map<int, List<FateIntroduction>>(0);
        Map<int, List<FateIntroduction>>.Enumerator __pos_19 = src.data_.GetEnumerator();
        while(__pos_19.MoveNext())
        {
            List<FateIntroduction> __value_19;
            __value_19 = new List<FateIntroduction>();
            for(int __idx_20 = 0; __idx_20 < __pos_19.Current.Value.Count; __idx_20++)
            {
                FateIntroduction __elem_20;
                __elem_20 = new FateIntroduction();
                __elem_20.Clone(__pos_19.Current.Value[__idx_20]);
                __value_19.Add(__elem_20);
            }
            data_[__pos_19.Current.Key] = __value_19;
        }
    }

    /// <summary>
    /// Has the same shape as the tips table but with i32 keys. For each class it reads the key, a
    /// list header, that many FateIntroduction records and the list end.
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
                        data_ = new Map<int, List<FateIntroduction>>(0);
                        TMap _map_21 = iprot.ReadMapBegin();
                        data_.Reset(_map_21.Count);
                        for(int _i_21 = 0; _i_21 < _map_21.Count; _i_21++)
                        {
                            int _key_21;
                            List<FateIntroduction> _val_21;
                            _key_21 = iprot.ReadI32();
                            _val_21 = new List<FateIntroduction>();
                            TList _list_22 = iprot.ReadListBegin();
                            for(int _i_22 = 0; _i_22 < _list_22.Count; _i_22++)
                            {
                                FateIntroduction _elem_22;
                                _elem_22 = new FateIntroduction();
                                _elem_22.Read(iprot);
                                _val_21.Add(_elem_22);
                            }
                            iprot.ReadListEnd();
                            data_[_key_21] = _val_21;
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
        TStruct struc = new TStruct("FateIntroductionCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // Declares i32 keys and list values, then for each class writes the key and a struct
            // list sized from that list's Count.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.List, data_.Count));
            Map<int, List<FateIntroduction>>.Enumerator __pos_23 = data_.GetEnumerator();
            while(__pos_23.MoveNext())
            {
                oprot.WriteI32(__pos_23.Current.Key);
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

/// <summary>
/// A hero mission: its scene, the stars the player needs in all to enter it, and its name.
/// </summary>
public class HeroMissionInfo : TBase
{
    /// <summary>
    /// Written as an i16, so scene numbers must lie in -32768 to 32767.
    /// </summary>
    public short scene_no_ = 0;
    /// <summary>
    /// Going by the class summary, this is the player's total stars across missions, not the stars
    /// of one mission. It is a plain i32 and is not checked here.
    /// </summary>
    public int need_stars_ = 0;
    public string name_ = "";

    public HeroMissionInfo()
    {
    }

    public HeroMissionInfo(HeroMissionInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// All members are values or an immutable string, so the copy is independent.
    /// </summary>
    public void Clone(HeroMissionInfo src)
    {
        scene_no_ = src.scene_no_;
        need_stars_ = src.need_stars_;
        name_ = src.name_;
    }

    /// <summary>
    /// Ids 1 to 3 carry the types i16, i32 and string. A mismatched type skips the value and keeps
    /// the member's previous content.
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
                    if (field.Type == TType.I32) {
                        need_stars_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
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

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HeroMissionInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "scene_no_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(scene_no_);
        oprot.WriteFieldEnd();
        field.Name = "need_stars_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(need_stars_);
        oprot.WriteFieldEnd();
        // name_ is the only member that can be left out, and only when it is null.
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A level of a buff: its description.
/// </summary>
public class BuffLevelCfgData : TBase
{
    /// <summary>
    /// Defaults to empty, so it is written unless set to null. A reader that gets no field 1 keeps
    /// its own value.
    /// </summary>
    public string description_ = "";

    public BuffLevelCfgData()
    {
    }

    public BuffLevelCfgData(BuffLevelCfgData src)
    {
        Clone(src);
    }

    public void Clone(BuffLevelCfgData src)
    {
        description_ = src.description_;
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
                    if (field.Type == TType.String) {
                        description_ = iprot.ReadString();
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
        TStruct struc = new TStruct("BuffLevelCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (description_ != null) {
            field.Name = "description_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(description_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The servants a player of a level can have fight at once.
/// </summary>
public class ServantRuneCfgData : TBase
{
    /// <summary>
    /// Only the count is stored, as a byte, so at most 127 can be expressed. The level itself is
    /// not a member.
    /// </summary>
    public sbyte fight_out_count_ = 0;

    public ServantRuneCfgData()
    {
    }

    public ServantRuneCfgData(ServantRuneCfgData src)
    {
        Clone(src);
    }

    public void Clone(ServantRuneCfgData src)
    {
        fight_out_count_ = src.fight_out_count_;
    }

    /// <summary>
    /// Takes field 1 only as a byte. Any other type is skipped, and the count keeps its prior
    /// value.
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
                        fight_out_count_ = iprot.ReadByte();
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
        TStruct struc = new TStruct("ServantRuneCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "fight_out_count_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(fight_out_count_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant grade: the op types of the skills that evolve on reaching it.
/// </summary>
public class ServantGradeLevelUpData : TBase
{
    /// <summary>
    /// One byte per skill op type. An empty list is still written, with a count of 0, and reads
    /// back as an empty list.
    /// </summary>
    public List<sbyte> evolution_skill_type_ = new List<sbyte>();

    public ServantGradeLevelUpData()
    {
    }

    public ServantGradeLevelUpData(ServantGradeLevelUpData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the list, so the copy's op types can change without touching the source.
    /// </summary>
    public void Clone(ServantGradeLevelUpData src)
    {
        evolution_skill_type_ = new List<sbyte>();
        for(int __idx_25 = 0; __idx_25 < src.evolution_skill_type_.Count; __idx_25++)
        {
            sbyte __elem_25;
            __elem_25 = src.evolution_skill_type_[__idx_25];
            evolution_skill_type_.Add(__elem_25);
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
                        evolution_skill_type_ = new List<sbyte>();
                        TList _list_26 = iprot.ReadListBegin();
                        for(int _i_26 = 0; _i_26 < _list_26.Count; _i_26++)
                        {
                            sbyte _elem_26;
                            _elem_26 = iprot.ReadByte();
                            evolution_skill_type_.Add(_elem_26);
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
        TStruct struc = new TStruct("ServantGradeLevelUpData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (evolution_skill_type_ != null) {
            field.Name = "evolution_skill_type_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Byte, evolution_skill_type_.Count));
            for(int __idx_27 = 0; __idx_27 < evolution_skill_type_.Count; __idx_27++)
            {
                oprot.WriteByte(evolution_skill_type_[__idx_27]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The servant grades by grade.
/// </summary>
public class ServantGradeLevelUpCfg : TBase
{
    /// <summary>
    /// Keyed by grade, written as a byte.
    /// </summary>
    public Map<sbyte, ServantGradeLevelUpData> datas_ = new Map<sbyte, ServantGradeLevelUpData>(0);

    public ServantGradeLevelUpCfg()
    {
    }

    public ServantGradeLevelUpCfg(ServantGradeLevelUpCfg src)
    {
        Clone(src);
    }

    public void Clone(ServantGradeLevelUpCfg src)
    {
        datas_ = new Map<sbyte, ServantGradeLevelUpData>(0);
        Map<sbyte, ServantGradeLevelUpData>.Enumerator __pos_28 = src.datas_.GetEnumerator();
        while(__pos_28.MoveNext())
        {
            ServantGradeLevelUpData __value_28;
            __value_28 = new ServantGradeLevelUpData();
            __value_28.Clone(__pos_28.Current.Value);
            datas_[__pos_28.Current.Key] = __value_28;
        }
    }

    /// <summary>
    /// Field 1 as a map replaces datas_. Each entry is a byte key followed by a
    /// ServantGradeLevelUpData, which reads its own list.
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
                        datas_ = new Map<sbyte, ServantGradeLevelUpData>(0);
                        TMap _map_29 = iprot.ReadMapBegin();
                        datas_.Reset(_map_29.Count);
                        for(int _i_29 = 0; _i_29 < _map_29.Count; _i_29++)
                        {
                            sbyte _key_29;
                            ServantGradeLevelUpData _val_29;
                            _key_29 = iprot.ReadByte();
                            _val_29 = new ServantGradeLevelUpData();
                            _val_29.Read(iprot);
                            datas_[_key_29] = _val_29;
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
    /// Declares byte keys and struct values. Each grade's list is written inside its struct by the
    /// nested Write.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantGradeLevelUpCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (datas_ != null) {
            field.Name = "datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, datas_.Count));
            Map<sbyte, ServantGradeLevelUpData>.Enumerator __pos_30 = datas_.GetEnumerator();
            while(__pos_30.MoveNext())
            {
                oprot.WriteByte(__pos_30.Current.Key);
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
/// A kind of energy transfer (TransType): the item it costs and the shares (percent) it passes on: experience, gold training, silver, skill items.
/// </summary>
public class ServantTransPowerData : TBase
{
    /// <summary>
    /// Written as an i32 and always sent, even when 0.
    /// </summary>
    public int item_id = 0;
    /// <summary>
    /// Percent shares, by position in the order the class summary gives: 50 in the first slot
    /// stands for 50%, half the experience. Neither the length nor the values are checked here.
    /// </summary>
    public List<int> per = new List<int>();

    public ServantTransPowerData()
    {
    }

    public ServantTransPowerData(ServantTransPowerData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the item id and rebuilds per element by element, so the two lists are separate.
    /// </summary>
    public void Clone(ServantTransPowerData src)
    {
        item_id = src.item_id;
        per = new List<int>();
        for(int __idx_31 = 0; __idx_31 < src.per.Count; __idx_31++)
        {
            int __elem_31;
            __elem_31 = src.per[__idx_31];
            per.Add(__elem_31);
        }
    }

    /// <summary>
    /// Field 2 replaces per only when it arrives as a list, and the count in its header sets how
    /// many i32 values are read.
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
                        item_id = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        per = new List<int>();
                        TList _list_32 = iprot.ReadListBegin();
                        for(int _i_32 = 0; _i_32 < _list_32.Count; _i_32++)
                        {
                            int _elem_32;
                            _elem_32 = iprot.ReadI32();
                            per.Add(_elem_32);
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
    /// item_id is always written. per is written only when non-null: an empty list goes out with
    /// count 0 and reads back as an empty list, while a null one is left out and the reader keeps
    /// its own.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantTransPowerData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "item_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(item_id);
        oprot.WriteFieldEnd();
        if (per != null) {
            field.Name = "per";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.I32, per.Count));
            for(int __idx_33 = 0; __idx_33 < per.Count; __idx_33++)
            {
                oprot.WriteI32(per[__idx_33]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
