/*
 * Records a count per stage for one business id and encodes it as a Thrift struct. The counts are
 * kept in a Map from sbyte key to short value and travel as field 2, a Byte-to-I16 map. Clone and
 * Read both rebuild the map entry by entry with the indexer, so a repeated key keeps its last
 * value. Read clears the map only when field 2 arrives; if it is absent, the old entries remain.
 */
using System;
using System.Text;
using Thrift.Protocol;
using CoreSystem.Basis;

public class ItemExchangeRecord : TBase, TAbstractBase {
    public int business_id_ = 0; // 1
    /// <summary>
    /// 获取统计数
    /// @optional
    /// </summary>
    public Map<sbyte, short> stage_get_count_ = new Map<sbyte, short>(0); // 2

    public ItemExchangeRecord() {
    }

    public ItemExchangeRecord(ItemExchangeRecord src) {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds this object's own map from src entry by entry, so later edits to either map do not
    /// affect the other.
    /// </summary>
    public void Clone(ItemExchangeRecord src) {
        business_id_ = src.business_id_;
        stage_get_count_.Reset(src.stage_get_count_.Count);
        {
            Map<sbyte, short>.Enumerator __iterator_entry = src.stage_get_count_.GetEnumerator();
            while (__iterator_entry.MoveNext()) {
                sbyte __key = 0;
                short __val = 0;
                {
                    __key = __iterator_entry.Current.Key;
                    __val = __iterator_entry.Current.Value;
                    stage_get_count_[__key] = __val;
                }
            }
        }
    }

    public virtual void Read(TProtocol iprot) {
        TField field;
        iprot.ReadStructBegin();
        while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == TType.I32) {
                    business_id_ = iprot.ReadI32();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == TType.Map) {
                    {
                        // Cleared first so a decoded map replaces the existing entries instead of
                        // merging with them.
                        stage_get_count_.Clear();
                        TMap _map200 = iprot.ReadMapBegin();
                        stage_get_count_.Reset(_map200.Count);
                        // Runs once per entry announced in the header, reading a byte key then an
                        // i16 value, the same order Write uses.
                        for (int _i201 = 0; (_i201 < _map200.Count); ++_i201) {
                            sbyte _key202 = 0;
                            short _val203 = 0;
                            {
                                _key202 = iprot.ReadByte();
                                _val203 = iprot.ReadI16();
                                // If a key repeats in the input, the later value overwrites the
                                // earlier one, so the map can end up smaller than the header's
                                // count.
                                stage_get_count_[_key202] = _val203;
                            }
                        }
                        iprot.ReadMapEnd();
                    }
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

    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ItemExchangeRecord");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "business_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(business_id_);
        oprot.WriteFieldEnd();
        // A null map omits field 2, so a receiver keeps its own map unchanged.
        if (stage_get_count_ != null) {
            field.Name = "stage_get_count_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            {
                // The header's count must equal the number of entries written below. For example,
                // {1: 3, 2: 5} writes the header (Byte, I16, 2) and then 1, 3, 2, 5.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, stage_get_count_.Count));
                {
                    Map<sbyte, short>.Enumerator __iterator205 = stage_get_count_.GetEnumerator();
                    while (__iterator205.MoveNext()) {
                        {
                            oprot.WriteByte(__iterator205.Current.Key);
                            oprot.WriteI16(__iterator205.Current.Value);
                        }
                    }
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    override public string ToString() {
        StringBuilder __sb = new StringBuilder("ItemExchangeRecord(");
        __sb.Append("business_id_: ");
        __sb.Append(this.business_id_);
        __sb.Append(",stage_get_count_: ");
        // The cast selects Append(object), so the text comes from the map's own ToString.
        __sb.Append((object)(this.stage_get_count_));
        __sb.Append(")");
        return __sb.ToString();
    }

};
