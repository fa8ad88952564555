/*
 * Holds two configuration tables that travel through the Thrift protocol. AttrMarkCfg maps a
 * signed byte kind to an AttributeMarkData record, and ConstSystemCfg maps an integer id to a
 * text. Each type pairs a Read that walks field headers until the stop marker with a Write that
 * emits its fields in id order and then that marker. A Clone builds a deep copy and is also what
 * the copy constructor runs. Read fills the instance it is called on, so a field missing from the
 * stream keeps whatever value the object already held.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// The mark of a base attribute: what one point of it counts in a servant's score.
/// </summary>
public class AttributeMarkData : TBase
{
    /// <summary>
    /// Wire field 1, a byte. AttrMarkCfg stores its own map key separately from this value, and
    /// nothing in these types makes the two agree.
    /// </summary>
    public sbyte attr_kind_ = 0;
    /// <summary>
    /// Wire field 2, a double. It stays 0.0 on a new instance when the stream omits it or sends it
    /// with another type.
    /// </summary>
    public double attr_value_ratio = 0.0;

    public AttributeMarkData()
    {
    }

    public AttributeMarkData(AttributeMarkData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both fields are value types, so copying them one by one leaves nothing shared with src. src
    /// must be non-null.
    /// </summary>
    public void Clone(AttributeMarkData src)
    {
        attr_kind_ = src.attr_kind_;
        attr_value_ratio = src.attr_value_ratio;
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
            // Fields are matched by id and checked by type, and the Name that Write sets is never
            // read here. An id other than 1 or 2, or a known id with the wrong type, is skipped
            // whole, so a writer can add fields without upsetting this reader.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.Byte) {
                        attr_kind_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Double) {
                        attr_value_ratio = iprot.ReadDouble();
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
        TStruct struc = new TStruct("AttributeMarkData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "attr_kind_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(attr_kind_);
        oprot.WriteFieldEnd();
        field.Name = "attr_value_ratio";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(attr_value_ratio);
        oprot.WriteFieldEnd();
        // The stop marker is what ends the field loop in Read. Without it, a reader would take the
        // next struct's bytes as more fields of this one.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The marks of the base attributes, by kind (EAttributeKind).
/// </summary>
public class AttrMarkCfg : TBase
{
    /// <summary>
    /// Starts empty rather than null, so a stream without field 1 leaves an empty table.
    /// </summary>
    public Map<sbyte, AttributeMarkData> attr_mark_datas_ = new Map<sbyte, AttributeMarkData>(0);

    public AttrMarkCfg()
    {
    }

    public AttrMarkCfg(AttrMarkCfg src)
    {
        Clone(src);
    }

    public void Clone(AttrMarkCfg src)
    {
        // A fresh map is built, and each value is cloned into a new AttributeMarkData, so later
        // edits to src's records do not reach this copy. src.attr_mark_datas_ must be non-null,
        // since GetEnumerator is called on it.
        attr_mark_datas_ = new Map<sbyte, AttributeMarkData>(0);
        Map<sbyte, AttributeMarkData>.Enumerator __pos_1 = src.attr_mark_datas_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            AttributeMarkData __value_1;
            __value_1 = new AttributeMarkData();
            __value_1.Clone(__pos_1.Current.Value);
            attr_mark_datas_[__pos_1.Current.Key] = __value_1;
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
                        // The old map is replaced, not merged into, so only the entries in the
                        // stream remain. Each entry is a byte key followed by a nested struct, and
                        // AttributeMarkData.Read consumes that struct up to its own stop marker,
                        // which leaves the stream at the next key. A header with count 3 gives
                        // exactly three key/value reads before ReadMapEnd.
                        attr_mark_datas_ = new Map<sbyte, AttributeMarkData>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        attr_mark_datas_.Reset(_map_2.Count);
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            sbyte _key_2;
                            AttributeMarkData _val_2;
                            _key_2 = iprot.ReadByte();
                            _val_2 = new AttributeMarkData();
                            _val_2.Read(iprot);
                            attr_mark_datas_[_key_2] = _val_2;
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
        TStruct struc = new TStruct("AttrMarkCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null map is left out of the stream entirely, and a reader then keeps its own map,
        // which is empty on a new instance.
        if (attr_mark_datas_ != null) {
            field.Name = "attr_mark_datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header announces Count entries, and the loop must write exactly that many pairs
            // because the reader loops on that count.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, attr_mark_datas_.Count));
            Map<sbyte, AttributeMarkData>.Enumerator __pos_3 = attr_mark_datas_.GetEnumerator();
            while(__pos_3.MoveNext())
            {
                oprot.WriteByte(__pos_3.Current.Key);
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
/// The texts of the system messages the server sends by id ({0}, {1} ... filled by its strings).
/// </summary>
public class ConstSystemCfg : TBase
{
    public Map<int, string> const_system_msgs_ = new Map<int, string>(0);

    public ConstSystemCfg()
    {
    }

    public ConstSystemCfg(ConstSystemCfg src)
    {
        Clone(src);
    }

    public void Clone(ConstSystemCfg src)
    {
        // Strings are immutable, so sharing each text with src still yields an independent table.
        const_system_msgs_ = new Map<int, string>(0);
        Map<int, string>.Enumerator __pos_4 = src.const_system_msgs_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            string __value_4;
            __value_4 = __pos_4.Current.Value;
            const_system_msgs_[__pos_4.Current.Key] = __value_4;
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
                        // Replaces the whole table. Each entry is an i32 id followed by a string.
                        const_system_msgs_ = new Map<int, string>(0);
                        TMap _map_5 = iprot.ReadMapBegin();
                        const_system_msgs_.Reset(_map_5.Count);
                        for(int _i_5 = 0; _i_5 < _map_5.Count; _i_5++)
                        {
                            int _key_5;
                            string _val_5;
                            _key_5 = iprot.ReadI32();
                            _val_5 = iprot.ReadString();
                            const_system_msgs_[_key_5] = _val_5;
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
        TStruct struc = new TStruct("ConstSystemCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null map and an empty map reach a reader differently: the empty one arrives as a
        // zero-count map and clears the reader's table, while the null one is not sent and the
        // reader's table stays as it was.
        if (const_system_msgs_ != null) {
            field.Name = "const_system_msgs_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.String, const_system_msgs_.Count));
            Map<int, string>.Enumerator __pos_6 = const_system_msgs_.GetEnumerator();
            while(__pos_6.MoveNext())
            {
                oprot.WriteI32(__pos_6.Current.Key);
                oprot.WriteString(__pos_6.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
