/*
 * Carries the 求贤 recruit settings as Thrift structs: a table of draw modes keyed by a short and an
 * ordered list of panel slots, each mode and each slot being a small struct of its own.
 * ServantSeekHeroCfg.Read and Write walk the outer struct and pass each map value or list element
 * to that nested type's own Read or Write, so the three types share one wire layout keyed by field
 * IDs. Clone on each type copies values into the receiving object. The outer Clone also builds
 * fresh containers and fresh elements, so a copy shares no nested objects with its source.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// 求贤 mode: the gold a draw costs and the token item each draw takes.
    /// </summary>
    public class ServantSeekHeroType : TBase
    {
        /// <summary>
        /// Field ID 1 on the wire. Read assigns it only when field 1 arrives as I32, so an omitted
        /// or mistyped field leaves the prior value in place, which is 0 on a new object.
        /// </summary>
        public int cost_ = 0;
        /// <summary>
        /// Field ID 2, also an I32. It follows the same keep-the-prior-value rule as cost_ when
        /// read.
        /// </summary>
        public int seek_item_classid_ = 0;

        public ServantSeekHeroType()
        {
        }

        /// <summary>
        /// Starts from the defaults and overwrites both fields from src. src must be non-null, or
        /// Clone throws NullReferenceException.
        /// </summary>
        public ServantSeekHeroType(ServantSeekHeroType src)
        {
            Clone(src);
        }

        /// <summary>
        /// Overwrites this object's fields in place rather than returning a new object; both are
        /// plain ints, so nothing is shared with src afterwards.
        /// </summary>
        public void Clone(ServantSeekHeroType src)
        {
            cost_ = src.cost_;
            seek_item_classid_ = src.seek_item_classid_;
        }

        /// <summary>
        /// Reads fields until the Stop marker and dispatches on field ID, so the order in which
        /// fields arrive does not matter, and a field repeated in the stream ends with its last
        /// value.
        /// </summary>
        public virtual void Read(TProtocol iprot)
        {
            TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                // A Stop field carries no ID or value, so the loop must exit before the switch,
                // and ReadFieldEnd is not called for it.
                if (field.Type == TType.Stop)
                {
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        if (field.Type == TType.I32) {
                            cost_ = iprot.ReadI32();
                        } else {
                            // A field 1 of the wrong type, for example a string, is consumed whole
                            // by TProtocolUtil.Skip so the stream stays aligned for the next
                            // field, and cost_ is left untouched.
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I32) {
                            seek_item_classid_ = iprot.ReadI32();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs, e.g. a field 3, are consumed and ignored rather than failing
                    // the read.
                    default:
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Emits both fields every time, field 1 then field 2, reusing one TField for each header.
        /// It closes with the Stop marker that Read's loop needs in order to end.
        /// </summary>
        public virtual void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("ServantSeekHeroType");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "cost_";
            field.Type = TType.I32;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(cost_);
            oprot.WriteFieldEnd();
            field.Name = "seek_item_classid_";
            field.Type = TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(seek_item_classid_);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }

    /// <summary>
    /// A slot of the seek panel: player-placed (custom, opened at a VIP level) or filled by quality (1 green, 2 blue).
    /// </summary>
    public class ServantSeekHeroColumnData : TBase
    {
        /// <summary>
        /// Field ID 1, sent as a Thrift Bool.
        /// </summary>
        public bool custom_ = false;
        /// <summary>
        /// Field ID 2, sent as I16, so a level must fit between -32768 and 32767.
        /// </summary>
        public short open_vip_level_ = 0;
        /// <summary>
        /// Field ID 3, sent as one signed byte, so quality values must fit between -128 and 127.
        /// </summary>
        public sbyte produce_quality_ = 0;

        public ServantSeekHeroColumnData()
        {
        }

        /// <summary>
        /// Has the same non-null src precondition as the other copy constructors.
        /// </summary>
        public ServantSeekHeroColumnData(ServantSeekHeroColumnData src)
        {
            Clone(src);
        }

        /// <summary>
        /// Copies the three value fields; nothing is shared with src afterwards.
        /// </summary>
        public void Clone(ServantSeekHeroColumnData src)
        {
            custom_ = src.custom_;
            open_vip_level_ = src.open_vip_level_;
            produce_quality_ = src.produce_quality_;
        }

        /// <summary>
        /// Uses the same loop as ServantSeekHeroType.Read. IDs 1, 2 and 3 are accepted only with
        /// the types Bool, I16 and Byte respectively; anything else is skipped and leaves the field
        /// as it was.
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
                        if (field.Type == TType.Bool) {
                            custom_ = iprot.ReadBool();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I16) {
                            open_vip_level_ = iprot.ReadI16();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.Byte) {
                            produce_quality_ = iprot.ReadByte();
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
        /// Writes all three fields unconditionally in ID order, each with the type Read expects for
        /// that ID, so writing and then reading restores every field.
        /// </summary>
        public virtual void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("ServantSeekHeroColumnData");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "custom_";
            field.Type = TType.Bool;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(custom_);
            oprot.WriteFieldEnd();
            field.Name = "open_vip_level_";
            field.Type = TType.I16;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI16(open_vip_level_);
            oprot.WriteFieldEnd();
            field.Name = "produce_quality_";
            field.Type = TType.Byte;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteByte(produce_quality_);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }

    /// <summary>
    /// 求贤配置: the modes by key (1 base, 2..4 the paid modes) and the slots in order.
    /// </summary>
    public class ServantSeekHeroCfg : TBase
    {
        /// <summary>
        /// Field ID 1, mapping a mode key to its mode. When field 1 arrives, Read assigns a new Map
        /// instead of clearing this one, so a reference taken before the Read still sees the old
        /// entries.
        /// </summary>
        public Map<short, ServantSeekHeroType> servant_seek_type_ = new Map<short, ServantSeekHeroType>(0);
        /// <summary>
        /// Field ID 2. Slots are kept in wire order, so an index into this list is the slot's
        /// position as sent.
        /// </summary>
        public List<ServantSeekHeroColumnData> servant_seek_column_ = new List<ServantSeekHeroColumnData>();

        public ServantSeekHeroCfg()
        {
        }

        public ServantSeekHeroCfg(ServantSeekHeroCfg src)
        {
            Clone(src);
        }

        /// <summary>
        /// Makes a deep copy: both containers are rebuilt and each value is cloned into a new
        /// object, so later edits to src's modes or slots do not reach this copy. Throws
        /// NullReferenceException if src, either of its containers, or any element is null.
        /// </summary>
        public void Clone(ServantSeekHeroCfg src)
        {
            servant_seek_type_ = new Map<short, ServantSeekHeroType>(0);
            Map<short, ServantSeekHeroType>.Enumerator __pos_1 = src.servant_seek_type_.GetEnumerator();
            while(__pos_1.MoveNext())
            {
                ServantSeekHeroType __value_1;
                __value_1 = new ServantSeekHeroType();
                __value_1.Clone(__pos_1.Current.Value);
                // Keys are copied as they are; only the values need cloning, because a short key
                // is a value type.
                servant_seek_type_[__pos_1.Current.Key] = __value_1;
            }
            servant_seek_column_ = new List<ServantSeekHeroColumnData>();
            for(int __idx_2 = 0; __idx_2 < src.servant_seek_column_.Count; __idx_2++)
            {
                ServantSeekHeroColumnData __elem_2;
                __elem_2 = new ServantSeekHeroColumnData();
                __elem_2.Clone(src.servant_seek_column_[__idx_2]);
                servant_seek_column_.Add(__elem_2);
            }
        }

        /// <summary>
        /// Each container arrives as a header with an element count followed by that many elements.
        /// Each element struct is read by its own type's Read, which consumes input up to and
        /// including that struct's Stop marker.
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
                            servant_seek_type_ = new Map<short, ServantSeekHeroType>(0);
                            TMap _map_3 = iprot.ReadMapBegin();
                            servant_seek_type_.Reset(_map_3.Count);
                            for(int _i_3 = 0; _i_3 < _map_3.Count; _i_3++)
                            {
                                short _key_3;
                                ServantSeekHeroType _val_3;
                                // Each entry is an I16 key followed directly by a mode struct. For
                                // a count of 3, the reads alternate key, struct, key, struct, key,
                                // struct.
                                _key_3 = iprot.ReadI16();
                                _val_3 = new ServantSeekHeroType();
                                _val_3.Read(iprot);
                                servant_seek_type_[_key_3] = _val_3;
                            }
                            iprot.ReadMapEnd();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.List) {
                            // A field 2 in the stream replaces the list, so slots already held are
                            // dropped rather than merged.
                            servant_seek_column_ = new List<ServantSeekHeroColumnData>();
                            TList _list_4 = iprot.ReadListBegin();
                            for(int _i_4 = 0; _i_4 < _list_4.Count; _i_4++)
                            {
                                ServantSeekHeroColumnData _elem_4;
                                _elem_4 = new ServantSeekHeroColumnData();
                                _elem_4.Read(iprot);
                                // Appending keeps the wire order, which is the slot order.
                                servant_seek_column_.Add(_elem_4);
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
        /// Writes fields 1 and 2 only when their containers are non-null. A null container is
        /// simply absent from the output, and a reader of that output keeps whatever it held for
        /// that field.
        /// </summary>
        public virtual void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("ServantSeekHeroCfg");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (servant_seek_type_ != null) {
                field.Name = "servant_seek_type_";
                field.Type = TType.Map;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                // The map header declares I16 keys, Struct values and the entry count, which Read
                // uses to know how many key/value pairs follow.
                oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, servant_seek_type_.Count));
                // Entries go out in the order that Map's enumerator yields them.
                Map<short, ServantSeekHeroType>.Enumerator __pos_5 = servant_seek_type_.GetEnumerator();
                while(__pos_5.MoveNext())
                {
                    oprot.WriteI16(__pos_5.Current.Key);
                    // Every value must be non-null, since its own Write is called on it.
                    __pos_5.Current.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
                oprot.WriteFieldEnd();
            }
            if (servant_seek_column_ != null) {
                field.Name = "servant_seek_column_";
                field.Type = TType.List;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                // The list header gives the element type Struct and the count, matching what Read
                // expects for field 2.
                oprot.WriteListBegin(new TList(TType.Struct, servant_seek_column_.Count));
                for(int __idx_6 = 0; __idx_6 < servant_seek_column_.Count; __idx_6++)
                {
                    servant_seek_column_[__idx_6].Write(oprot);
                }
                oprot.WriteListEnd();
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }
}
