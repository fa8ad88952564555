/*
 * Keeps the talent table, a map from int id to talent rows, and converts it to and from Thrift.
 * TalentCfg.Read creates one TalentCfgData per map slot and lets that row read its own fields.
 * TalentCfg.Write walks the map and has each row write itself, so field IDs 1 to 5 of the row are
 * the layout both sides must share. Clone deep-copies the map row by row, so a copy shares no row
 * objects with its source.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A talent class.
/// </summary>
public class TalentCfgData : TBase
{
    /// <summary>
    /// The id is stored in the row and also used as the TalentCfg map key; nothing here makes the
    /// two agree.
    /// </summary>
    public int id_ = 0;
    /// <summary>
    /// Starts as an empty string rather than null, so a fresh row still writes field 2.
    /// </summary>
    public string name_ = "";
    /// <summary>
    /// quality_ and attr_type_ are signed bytes, -128 to 127; buff_id_ is a 32-bit value.
    /// </summary>
    public sbyte quality_ = 0;
    public sbyte attr_type_ = 0;
    public int buff_id_ = 0;

    public TalentCfgData()
    {
    }

    public TalentCfgData(TalentCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Strings are copied by reference. C# strings are immutable, so neither row can change the
    /// other's name_.
    /// </summary>
    public void Clone(TalentCfgData src)
    {
        id_ = src.id_;
        name_ = src.name_;
        quality_ = src.quality_;
        attr_type_ = src.attr_type_;
        buff_id_ = src.buff_id_;
    }

    /// <summary>
    /// Each of the five fields is taken only when both ID and wire type match. For example, ID 2
    /// arriving as String sets name_, but ID 2 arriving as I32 is skipped and name_ keeps its
    /// previous text. Unknown IDs are skipped too.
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
                    if (field.Type == TType.String) {
                        name_ = iprot.ReadString();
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
                case 4:
                    if (field.Type == TType.Byte) {
                        attr_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        buff_id_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("TalentCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(id_);
        oprot.WriteFieldEnd();
        // name_ is the only field that can be null. When it is, field 2 is left out, and a reader
        // keeps its own name_, which is the empty string on a new row.
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "quality_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(quality_);
        oprot.WriteFieldEnd();
        field.Name = "attr_type_";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(attr_type_);
        oprot.WriteFieldEnd();
        field.Name = "buff_id_";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(buff_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 天赋配置: the talent classes by id.
/// </summary>
public class TalentCfg : TBase
{
    /// <summary>
    /// Int keys, written and read as I32 alongside each row struct.
    /// </summary>
    public Map<int, TalentCfgData> talent_ = new Map<int, TalentCfgData>(0);

    public TalentCfg()
    {
    }

    public TalentCfg(TalentCfg src)
    {
        Clone(src);
    }

    public void Clone(TalentCfg src)
    {
        // Rebuilt from scratch: each value is a new TalentCfgData filled by Clone, so no rows are
        // shared with src.
        talent_ = new Map<int, TalentCfgData>(0);
        Map<int, TalentCfgData>.Enumerator __pos_1 = src.talent_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            TalentCfgData __value_1;
            __value_1 = new TalentCfgData();
            __value_1.Clone(__pos_1.Current.Value);
            talent_[__pos_1.Current.Key] = __value_1;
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
                        // Replaced every time field 1 is read. A map Count of 0 leaves an empty
                        // map, and no rows are read.
                        talent_ = new Map<int, TalentCfgData>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        talent_.Reset(_map_2.Count);
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            int _key_2;
                            TalentCfgData _val_2;
                            _key_2 = iprot.ReadI32();
                            _val_2 = new TalentCfgData();
                            _val_2.Read(iprot);
                            talent_[_key_2] = _val_2;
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
        TStruct struc = new TStruct("TalentCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null map leaves out field 1; otherwise the header's count comes from talent_.Count, so
        // the reader's loop matches the pairs written.
        if (talent_ != null) {
            field.Name = "talent_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, talent_.Count));
            Map<int, TalentCfgData>.Enumerator __pos_3 = talent_.GetEnumerator();
            while(__pos_3.MoveNext())
            {
                oprot.WriteI32(__pos_3.Current.Key);
                __pos_3.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
