/*
 * Holds the fate table in memory and moves it to and from a Thrift protocol. FateRelationCfgData
 * keeps a map from a short key to FateRelation records. Its Read takes the map header, then for
 * each entry a short key followed by a nested FateRelation.Read, and its Write emits the same
 * shape in the same order. Clone rebuilds every map entry and every related id list, so a copy
 * shares no mutable collection with its source. Both Read methods stop at the protocol's stop
 * field, so a nested record must consume exactly its own fields for the next key to line up.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A fate (情义): its id, name, type (FateType), the servant classes, equipment or talents it needs, and the attribute and rate (ten-thousandths) it adds.
/// </summary>
public class FateRelation : TBase
{
    /// <summary>
    /// Written as a Thrift i16, so ids must fit in -32768 to 32767; the keys of
    /// FateRelationCfgData.data_ are shorts as well.
    /// </summary>
    public short id_ = 0;
    public string name_ = "";
    public sbyte type_ = 0;
    /// <summary>
    /// Each element goes on the wire as an i32. Read replaces the whole list only when field 4
    /// arrives as a list; otherwise the current list stays.
    /// </summary>
    public List<int> related_ids_ = new List<int>();
    public sbyte accomplish_type_ = 0;
    public int accomplish_rate_ = 0;

    public FateRelation()
    {
    }

    public FateRelation(FateRelation src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies member by member. The string is shared, which is harmless since strings are
    /// immutable, but related_ids_ is rebuilt, so edits to the copy's list leave the source
    /// untouched. A null src, or a source whose related_ids_ is null, throws
    /// NullReferenceException.
    /// </summary>
    public void Clone(FateRelation src)
    {
        id_ = src.id_;
        name_ = src.name_;
        type_ = src.type_;
        related_ids_ = new List<int>();
        for(int __idx_1 = 0; __idx_1 < src.related_ids_.Count; __idx_1++)
        {
            int __elem_1;
            __elem_1 = src.related_ids_[__idx_1];
            related_ids_.Add(__elem_1);
        }
        accomplish_type_ = src.accomplish_type_;
        accomplish_rate_ = src.accomplish_rate_;
    }

    /// <summary>
    /// Reads fields until the Stop marker, matching each by its numeric id and expected wire type.
    /// A known id with the wrong type, or an unknown id, is skipped, so that member keeps whatever
    /// it held before. Nothing is reset first: reading into a used instance leaves members absent
    /// from the stream unchanged.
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
                    if (field.Type == TType.List) {
                        related_ids_ = new List<int>();
                        TList _list_2 = iprot.ReadListBegin();
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            int _elem_2;
                            _elem_2 = iprot.ReadI32();
                            related_ids_.Add(_elem_2);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Byte) {
                        accomplish_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        accomplish_rate_ = iprot.ReadI32();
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
    /// Emits ids 1 to 6 in order, with the same ids and types Read expects. The string and the list
    /// are left out when null, and a reader then keeps its current values for them. The scalars are
    /// always written, even at 0.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("FateRelation");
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
        if (related_ids_ != null) {
            field.Name = "related_ids_";
            field.Type = TType.List;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.I32, related_ids_.Count));
            for(int __idx_3 = 0; __idx_3 < related_ids_.Count; __idx_3++)
            {
                oprot.WriteI32(related_ids_[__idx_3]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "accomplish_type_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(accomplish_type_);
        oprot.WriteFieldEnd();
        field.Name = "accomplish_rate_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(accomplish_rate_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The fates by id.
/// </summary>
public class FateRelationCfgData : TBase
{
    public Map<short, FateRelation> data_ = new Map<short, FateRelation>(0);

    public FateRelationCfgData()
    {
    }

    public FateRelationCfgData(FateRelationCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// A deep copy: each FateRelation value is cloned into a fresh object under the same key, so
    /// the two configs never share a record.
    /// </summary>
    public void Clone(FateRelationCfgData src)
    {
        data_ = new Map<short, FateRelation>(0);
        Map<short, FateRelation>.Enumerator __pos_4 = src.data_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            FateRelation __value_4;
            __value_4 = new FateRelation();
            __value_4.Clone(__pos_4.Current.Value);
            data_[__pos_4.Current.Key] = __value_4;
        }
    }

    /// <summary>
    /// Field 1 as a map replaces data_ with a new map, dropping the old entries. If field 1 is
    /// missing or not a map, data_ is left as it was. Each entry is a short key, then a nested
    /// struct read by FateRelation.Read.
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
                        data_ = new Map<short, FateRelation>(0);
                        TMap _map_5 = iprot.ReadMapBegin();
                        data_.Reset(_map_5.Count);
                        for(int _i_5 = 0; _i_5 < _map_5.Count; _i_5++)
                        {
                            short _key_5;
                            FateRelation _val_5;
                            _key_5 = iprot.ReadI16();
                            _val_5 = new FateRelation();
                            _val_5.Read(iprot);
                            data_[_key_5] = _val_5;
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
        TStruct struc = new TStruct("FateRelationCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header carries i16 keys, struct values and data_.Count before any entry, and
            // Read trusts that count to know how many key and struct pairs follow. A null value in
            // the map would throw when its Write is called.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, data_.Count));
            Map<short, FateRelation>.Enumerator __pos_6 = data_.GetEnumerator();
            while(__pos_6.MoveNext())
            {
                oprot.WriteI16(__pos_6.Current.Key);
                __pos_6.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
