/*
 * Holds configuration records and tables as public-field classes that implement Thrift's TBase, so
 * each can be read from and written to any TProtocol. Tables own their records through
 * integer-keyed Maps or Lists. Their Read, Write and Clone methods recurse into each child, so one
 * call on a root moves a whole table. Read consumes fields until the Stop marker, dispatching on
 * field ID and skipping unknown IDs or unexpected wire types. Write emits fields in ascending ID
 * order with the matching wire types, and Clone copies into new collections and child objects
 * instead of sharing the source's.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// One hot activity.
/// </summary>
public class HotActivity : TBase
{

    public HotActivity()
    {
    }

    /// <summary>
    /// Delegates to Clone, which has nothing to copy because this type declares no fields, so the
    /// new object differs from src only by identity.
    /// </summary>
    public HotActivity(HotActivity src)
    {
        Clone(src);
    }

    public void Clone(HotActivity src)
    {
    }

    /// <summary>
    /// With no declared fields, every incoming field falls to the default branch and is skipped.
    /// The struct is still consumed up to its Stop marker, which keeps the enclosing map read in
    /// HotActivityCfgData aligned on the next key.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // ReadFieldBegin yields a Stop-typed field at the struct's end. Breaking here, before
            // ReadFieldEnd, mirrors Write, which ends every struct with WriteFieldStop and no
            // field end.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                default:
                    // Skip reads past a whole value of the given wire type, including nested
                    // structs and containers. Without it an unknown field's bytes would be taken
                    // as the next field header and the rest of the stream would be misread.
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Pairs each ReadFieldBegin with its end call, which protocols that track nesting rely
            // on.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Produces an empty struct: only the Stop marker sits between the begin and end calls, so any
    /// reader of this type receives no fields.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HotActivity");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The hot activity table by id.
/// </summary>
public class HotActivityCfgData : TBase
{
    /// <summary>
    /// Keys travel as I32 and values as nested HotActivity structs. Read replaces this Map
    /// wholesale when field 1 arrives. When the field is null, Write leaves it out and a reader
    /// keeps its own empty default.
    /// </summary>
    public Map<int, HotActivity> data_ = new Map<int, HotActivity>(0);

    public HotActivityCfgData()
    {
    }

    /// <summary>
    /// Same as calling Clone on a fresh object; src must be non-null, because Clone reads src.data_
    /// straight away.
    /// </summary>
    public HotActivityCfgData(HotActivityCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Builds a new Map and a fresh HotActivity for every entry instead of reusing src's objects.
    /// Changes to either copy afterwards do not show in the other.
    /// </summary>
    public void Clone(HotActivityCfgData src)
    {
        data_ = new Map<int, HotActivity>(0);
        Map<int, HotActivity>.Enumerator __pos_1 = src.data_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            HotActivity __value_1;
            __value_1 = new HotActivity();
            __value_1.Clone(__pos_1.Current.Value);
            data_[__pos_1.Current.Key] = __value_1;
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
                    // A field 1 with any wire type other than Map is skipped, not treated as an
                    // error, and data_ keeps whatever it held before the call.
                    if (field.Type == TType.Map) {
                        // The old map is dropped before the entries are read, so a second Read
                        // into the same object replaces earlier content instead of merging with
                        // it.
                        data_ = new Map<int, HotActivity>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        data_.Reset(_map_2.Count);
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            int _key_2;
                            HotActivity _val_2;
                            // Each entry is a 32-bit key followed by one complete nested struct.
                            // The key is read first because Write emits key then value.
                            _key_2 = iprot.ReadI32();
                            _val_2 = new HotActivity();
                            _val_2.Read(iprot);
                            data_[_key_2] = _val_2;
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
        TStruct struc = new TStruct("HotActivityCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null data_ removes field 1 from the output entirely instead of writing an empty map;
        // the Stop marker below is written either way.
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The map header states key type, value type and entry count before any entry, so the
            // count must equal what the loop writes. For example, ids 5 and 9 give a header of
            // (I32, Struct, 2), then 5, its struct, 9, its struct.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, data_.Count));
            Map<int, HotActivity>.Enumerator __pos_3 = data_.GetEnumerator();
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

/// <summary>
/// One condition of an item purchase: its type, value and the placeholder index it fills.
/// </summary>
public class ItemBuyConditionData : TBase
{
    /// <summary>
    /// These three fields are value types. Write emits them as IDs 1 to 3 with wire types I16, I32
    /// and I32, so a zero is sent explicitly. type_ must fit in -32768..32767.
    /// </summary>
    public short type_ = 0;
    public int value_ = 0;
    public int index_ = 0;

    public ItemBuyConditionData()
    {
    }

    public ItemBuyConditionData(ItemBuyConditionData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Every field is a value type, so plain assignment is a full copy; src must be non-null.
    /// </summary>
    public void Clone(ItemBuyConditionData src)
    {
        type_ = src.type_;
        value_ = src.value_;
        index_ = src.index_;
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
                    // The wire type must be exactly I16. A type_ sent as I32 is skipped, not
                    // narrowed, and type_ keeps its previous value.
                    if (field.Type == TType.I16) {
                        type_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // value_ accepts only I32; any other wire type is skipped and the field keeps
                    // its prior value, zero on a fresh object.
                    if (field.Type == TType.I32) {
                        value_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        index_ = iprot.ReadI32();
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
    /// The three fields are written unconditionally and in ID order. Unlike the string and
    /// collection fields elsewhere in this file, none has a null guard, because none can be null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ItemBuyConditionData");
        oprot.WriteStructBegin(struc);
        // One TField instance is reused for every field. Name, Type and ID are overwritten before
        // each WriteFieldBegin, so all three must be changed together when a field is added.
        TField field = new TField();
        field.Name = "type_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(type_);
        oprot.WriteFieldEnd();
        field.Name = "value_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(value_);
        oprot.WriteFieldEnd();
        field.Name = "index_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(index_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The purchase conditions of an item on a shelf, and the text that explains them.
/// </summary>
public class ItemBuyCondition : TBase
{
    /// <summary>
    /// item_id_ travels as I32 (field 1) and shelf_id_ as I16 (field 2); Write emits both on every
    /// call.
    /// </summary>
    public int item_id_ = 0;
    public short shelf_id_ = 0;
    /// <summary>
    /// Starts as an empty string rather than null, so Write emits field 3 unless null is assigned.
    /// </summary>
    public string base_explain_str_ = "";
    /// <summary>
    /// Conditions keep stream order. Read replaces the list and Write walks it by index, so
    /// positions survive a round trip.
    /// </summary>
    public List<ItemBuyConditionData> condition_data_list_ = new List<ItemBuyConditionData>();

    public ItemBuyCondition()
    {
    }

    public ItemBuyCondition(ItemBuyCondition src)
    {
        Clone(src);
    }

    /// <summary>
    /// Strings are immutable, so the explain text can be shared. Each condition is copied into a
    /// new ItemBuyConditionData, so editing the clone's list or its entries leaves src untouched.
    /// </summary>
    public void Clone(ItemBuyCondition src)
    {
        item_id_ = src.item_id_;
        shelf_id_ = src.shelf_id_;
        base_explain_str_ = src.base_explain_str_;
        condition_data_list_ = new List<ItemBuyConditionData>();
        // Requires src.condition_data_list_ to be non-null, because its Count is read on the first
        // loop test.
        for(int __idx_4 = 0; __idx_4 < src.condition_data_list_.Count; __idx_4++)
        {
            ItemBuyConditionData __elem_4;
            __elem_4 = new ItemBuyConditionData();
            __elem_4.Clone(src.condition_data_list_[__idx_4]);
            condition_data_list_.Add(__elem_4);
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
                    if (field.Type == TType.I32) {
                        item_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        shelf_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        // Only a String-typed field 3 is accepted. Any other type is skipped and
                        // the earlier text stays, which on a fresh object is the empty string.
                        base_explain_str_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.List) {
                        // A List-typed field 4 replaces the list outright. A repeated field 4 in
                        // one stream would leave only the last list, and any other wire type is
                        // skipped, keeping the earlier list.
                        condition_data_list_ = new List<ItemBuyConditionData>();
                        TList _list_5 = iprot.ReadListBegin();
                        // The TList header gives the element count, and each element is read as a
                        // full nested struct before the next begins.
                        for(int _i_5 = 0; _i_5 < _list_5.Count; _i_5++)
                        {
                            ItemBuyConditionData _elem_5;
                            _elem_5 = new ItemBuyConditionData();
                            _elem_5.Read(iprot);
                            condition_data_list_.Add(_elem_5);
                        }
                        // Closes the list after exactly the announced count of elements; the Begin
                        // and End calls stay paired for protocols that track nesting.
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
        TStruct struc = new TStruct("ItemBuyCondition");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "item_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(item_id_);
        oprot.WriteFieldEnd();
        field.Name = "shelf_id_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(shelf_id_);
        oprot.WriteFieldEnd();
        // The text and the list are written only when non-null. A reader that misses fields 3 or 4
        // keeps its defaults: an empty string and an empty list.
        if (base_explain_str_ != null) {
            field.Name = "base_explain_str_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(base_explain_str_);
            oprot.WriteFieldEnd();
        }
        if (condition_data_list_ != null) {
            field.Name = "condition_data_list_";
            field.Type = TType.List;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            // For example, two conditions write a header of (Struct, 2) followed by two nested
            // structs, each closed by its own Stop marker.
            oprot.WriteListBegin(new TList(TType.Struct, condition_data_list_.Count));
            for(int __idx_6 = 0; __idx_6 < condition_data_list_.Count; __idx_6++)
            {
                condition_data_list_[__idx_6].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The item purchase condition table.
/// </summary>
public class ItemBuyConditions : TBase
{
    /// <summary>
    /// The entries are held in a plain List, not keyed by item, so several entries for the same
    /// item are all kept. Finding one means scanning the list.
    /// </summary>
    public List<ItemBuyCondition> buy_conditions_list_ = new List<ItemBuyCondition>();

    public ItemBuyConditions()
    {
    }

    /// <summary>
    /// Copy constructor that runs Clone on the new object; src must be non-null.
    /// </summary>
    public ItemBuyConditions(ItemBuyConditions src)
    {
        Clone(src);
    }

    /// <summary>
    /// A two-level copy. Each ItemBuyCondition.Clone in turn copies its own condition list, so no
    /// list or record is shared with src.
    /// </summary>
    public void Clone(ItemBuyConditions src)
    {
        buy_conditions_list_ = new List<ItemBuyCondition>();
        for(int __idx_7 = 0; __idx_7 < src.buy_conditions_list_.Count; __idx_7++)
        {
            ItemBuyCondition __elem_7;
            __elem_7 = new ItemBuyCondition();
            __elem_7.Clone(src.buy_conditions_list_[__idx_7]);
            buy_conditions_list_.Add(__elem_7);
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
                    // Only a List-typed field 1 replaces the list. Any other wire type is skipped
                    // and the current list, possibly from an earlier Read, stays.
                    if (field.Type == TType.List) {
                        buy_conditions_list_ = new List<ItemBuyCondition>();
                        TList _list_8 = iprot.ReadListBegin();
                        for(int _i_8 = 0; _i_8 < _list_8.Count; _i_8++)
                        {
                            ItemBuyCondition _elem_8;
                            _elem_8 = new ItemBuyCondition();
                            // Each element's Read consumes its whole nested struct, including its
                            // own condition list, before the next element starts.
                            _elem_8.Read(iprot);
                            buy_conditions_list_.Add(_elem_8);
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
        TStruct struc = new TStruct("ItemBuyConditions");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null list drops field 1; the output is then an empty struct, and a reader keeps its
        // own empty default list.
        if (buy_conditions_list_ != null) {
            field.Name = "buy_conditions_list_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header count is taken from the list at this moment. The loop must write exactly
            // that many structs for a reader to stay aligned.
            oprot.WriteListBegin(new TList(TType.Struct, buy_conditions_list_.Count));
            for(int __idx_9 = 0; __idx_9 < buy_conditions_list_.Count; __idx_9++)
            {
                buy_conditions_list_[__idx_9].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The related item class of each item class.
/// </summary>
public class ItemRelatedCfg : TBase
{
    /// <summary>
    /// Both key and value are 32-bit integers on the wire, written as I32, I32 pairs inside field
    /// 1.
    /// </summary>
    public Map<int, int> item_related_datas_ = new Map<int, int>(0);

    public ItemRelatedCfg()
    {
    }

    public ItemRelatedCfg(ItemRelatedCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Values are ints, so copying each pair into a new Map is a complete copy with nothing shared.
    /// </summary>
    public void Clone(ItemRelatedCfg src)
    {
        item_related_datas_ = new Map<int, int>(0);
        Map<int, int>.Enumerator __pos_10 = src.item_related_datas_.GetEnumerator();
        while(__pos_10.MoveNext())
        {
            int __value_10;
            __value_10 = __pos_10.Current.Value;
            item_related_datas_[__pos_10.Current.Key] = __value_10;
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
                        // Field 1 replaces the whole map; a Read into a filled object does not
                        // keep any earlier pairs.
                        item_related_datas_ = new Map<int, int>(0);
                        TMap _map_11 = iprot.ReadMapBegin();
                        item_related_datas_.Reset(_map_11.Count);
                        for(int _i_11 = 0; _i_11 < _map_11.Count; _i_11++)
                        {
                            int _key_11;
                            int _val_11;
                            // Key then value, in the same order Write emits them. Swapping these
                            // two reads would silently swap keys and values, because both are I32.
                            _key_11 = iprot.ReadI32();
                            _val_11 = iprot.ReadI32();
                            item_related_datas_[_key_11] = _val_11;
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
        TStruct struc = new TStruct("ItemRelatedCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null map omits field 1; otherwise every pair is written as two I32 values after a
        // (I32, I32, count) header.
        if (item_related_datas_ != null) {
            field.Name = "item_related_datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, item_related_datas_.Count));
            Map<int, int>.Enumerator __pos_12 = item_related_datas_.GetEnumerator();
            while(__pos_12.MoveNext())
            {
                oprot.WriteI32(__pos_12.Current.Key);
                oprot.WriteI32(__pos_12.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The message texts by error or message id.
/// </summary>
public class MessageCfg : TBase
{
    /// <summary>
    /// Keys are I32 and values String on the wire. Read gives no fallback for an id the stream did
    /// not contain.
    /// </summary>
    public Map<int, string> messages_data_ = new Map<int, string>(0);

    public MessageCfg()
    {
    }

    public MessageCfg(MessageCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Strings are immutable, so sharing each value while building a new Map still leaves the two
    /// objects independent.
    /// </summary>
    public void Clone(MessageCfg src)
    {
        messages_data_ = new Map<int, string>(0);
        Map<int, string>.Enumerator __pos_13 = src.messages_data_.GetEnumerator();
        while(__pos_13.MoveNext())
        {
            string __value_13;
            __value_13 = __pos_13.Current.Value;
            messages_data_[__pos_13.Current.Key] = __value_13;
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
                        // A Map-typed field 1 replaces the current map before its entries are
                        // read; any other type is skipped.
                        messages_data_ = new Map<int, string>(0);
                        TMap _map_14 = iprot.ReadMapBegin();
                        messages_data_.Reset(_map_14.Count);
                        for(int _i_14 = 0; _i_14 < _map_14.Count; _i_14++)
                        {
                            int _key_14;
                            string _val_14;
                            _key_14 = iprot.ReadI32();
                            // Each entry is an I32 key immediately followed by its string,
                            // matching Write's order.
                            _val_14 = iprot.ReadString();
                            messages_data_[_key_14] = _val_14;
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
        TStruct struc = new TStruct("MessageCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // When messages_data_ is null the field is left out, so a reader keeps its own empty map
        // instead of receiving one.
        if (messages_data_ != null) {
            field.Name = "messages_data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.String, messages_data_.Count));
            Map<int, string>.Enumerator __pos_15 = messages_data_.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteI32(__pos_15.Current.Key);
                oprot.WriteString(__pos_15.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The event script a notice runs when the player follows it.
/// </summary>
public class NoticeJumpEvent : TBase
{
    /// <summary>
    /// Single field with ID 1. An empty string is still written; only null leaves the field out.
    /// </summary>
    public string jump_event_ = "";

    public NoticeJumpEvent()
    {
    }

    public NoticeJumpEvent(NoticeJumpEvent src)
    {
        Clone(src);
    }

    /// <summary>
    /// A string reference copy is a full copy because strings are immutable.
    /// </summary>
    public void Clone(NoticeJumpEvent src)
    {
        jump_event_ = src.jump_event_;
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
                    // Only a String-typed field 1 is taken; any other wire type is skipped and
                    // jump_event_ keeps its previous value.
                    if (field.Type == TType.String) {
                        jump_event_ = iprot.ReadString();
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
        TStruct struc = new TStruct("NoticeJumpEvent");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The null check is the only way this struct is written without field 1, producing just a
        // Stop marker.
        if (jump_event_ != null) {
            field.Name = "jump_event_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(jump_event_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The window a notice shows in, as "yyyy-MM-dd HH:mm:ss" texts; an empty one is open.
/// </summary>
public class NoticeShowTime : TBase
{
    /// <summary>
    /// Both times stay as plain text. Read, Clone and Write never parse or check them, so a
    /// malformed value passes through a round trip unchanged.
    /// </summary>
    public string start_time_ = "";
    public string end_time_ = "";

    public NoticeShowTime()
    {
    }

    public NoticeShowTime(NoticeShowTime src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies both string references, which is a full copy since strings are immutable; src must be
    /// non-null.
    /// </summary>
    public void Clone(NoticeShowTime src)
    {
        start_time_ = src.start_time_;
        end_time_ = src.end_time_;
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
                        // Read assigns only the fields it finds. If the stream lacks field 1,
                        // start_time_ keeps its previous value and is not reset to empty.
                        start_time_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        end_time_ = iprot.ReadString();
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
        TStruct struc = new TStruct("NoticeShowTime");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each time is written only if non-null. A null start with a set end produces only field
        // 2, and a reader then keeps its own start_time_.
        if (start_time_ != null) {
            field.Name = "start_time_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(start_time_);
            oprot.WriteFieldEnd();
        }
        if (end_time_ != null) {
            field.Name = "end_time_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(end_time_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One notice: its content and its show window.
/// </summary>
public class NoticeInfo : TBase
{
    /// <summary>
    /// Both children are created with the object, so Read and Clone fill these existing instances
    /// instead of assigning new ones.
    /// </summary>
    public Announcement content_ = new Announcement();
    public NoticeShowTime show_time_ = new NoticeShowTime();

    public NoticeInfo()
    {
    }

    public NoticeInfo(NoticeInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into this object's own children rather than taking src's references, so two
    /// NoticeInfo objects never share a content_ or show_time_. This object's children must be
    /// non-null, or the calls throw NullReferenceException.
    /// </summary>
    public void Clone(NoticeInfo src)
    {
        content_.Clone(src.content_);
        show_time_.Clone(src.show_time_);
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
                    // A Struct-typed field 1 is handed to the existing content_ object's Read; any
                    // other type is skipped without touching content_.
                    if (field.Type == TType.Struct) {
                        content_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // Reads into the existing show_time_ in place. Because NoticeShowTime.Read
                    // assigns only the fields it finds, a nested struct missing field 2 keeps the
                    // previous end_time_.
                    if (field.Type == TType.Struct) {
                        show_time_.Read(iprot);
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
        TStruct struc = new TStruct("NoticeInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each child struct is written only when non-null. Absent children leave the reader's
        // freshly built defaults in place.
        if (content_ != null) {
            field.Name = "content_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            content_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (show_time_ != null) {
            field.Name = "show_time_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            show_time_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The notice table by notice id.
/// </summary>
public class NoticeConfig : TBase
{
    /// <summary>
    /// Keys are I32 and values nested NoticeInfo structs. Each value holds its own content and show
    /// window, so every notice round-trips as one unit.
    /// </summary>
    public Map<int, NoticeInfo> notice_map_ = new Map<int, NoticeInfo>(0);

    public NoticeConfig()
    {
    }

    public NoticeConfig(NoticeConfig src)
    {
        Clone(src);
    }

    public void Clone(NoticeConfig src)
    {
        // Builds a new map and a new NoticeInfo per key. Each NoticeInfo.Clone then copies content
        // and time into that new object's children.
        notice_map_ = new Map<int, NoticeInfo>(0);
        Map<int, NoticeInfo>.Enumerator __pos_16 = src.notice_map_.GetEnumerator();
        while(__pos_16.MoveNext())
        {
            NoticeInfo __value_16;
            __value_16 = new NoticeInfo();
            __value_16.Clone(__pos_16.Current.Value);
            notice_map_[__pos_16.Current.Key] = __value_16;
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
                        notice_map_ = new Map<int, NoticeInfo>(0);
                        TMap _map_17 = iprot.ReadMapBegin();
                        notice_map_.Reset(_map_17.Count);
                        for(int _i_17 = 0; _i_17 < _map_17.Count; _i_17++)
                        {
                            int _key_17;
                            NoticeInfo _val_17;
                            _key_17 = iprot.ReadI32();
                            // A new NoticeInfo already owns empty content and time objects, and
                            // its Read fills them; no reused object is read into.
                            _val_17 = new NoticeInfo();
                            _val_17.Read(iprot);
                            notice_map_[_key_17] = _val_17;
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
        TStruct struc = new TStruct("NoticeConfig");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null map omits field 1. Otherwise the header (I32, Struct, count) comes first and each
        // key is followed by its full nested struct.
        if (notice_map_ != null) {
            field.Name = "notice_map_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, notice_map_.Count));
            Map<int, NoticeInfo>.Enumerator __pos_18 = notice_map_.GetEnumerator();
            while(__pos_18.MoveNext())
            {
                oprot.WriteI32(__pos_18.Current.Key);
                __pos_18.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One PvP mode: what entering costs.
/// </summary>
public class PvpData : TBase
{
    /// <summary>
    /// Written every time as field 1 (I32), so a zero cost is sent explicitly and not left out.
    /// </summary>
    public int cost_ = 0;

    public PvpData()
    {
    }

    public PvpData(PvpData src)
    {
        Clone(src);
    }

    /// <summary>
    /// One int copy makes the clone complete; src must be non-null.
    /// </summary>
    public void Clone(PvpData src)
    {
        cost_ = src.cost_;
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
                        cost_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("PvpData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "cost_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(cost_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The PvP settings: the modes by type, the match texts and limits and the reward item.
/// </summary>
public class PvpCfgData : TBase
{
    /// <summary>
    /// Field IDs follow declaration order: the map is 1, the two ints are 2 and 3, the three texts
    /// are 4 to 6 and the reward class id is 7.
    /// </summary>
    public Map<int, PvpData> pvp_datas_ = new Map<int, PvpData>(0);
    public int battle_point_decline = 0;
    public int left_time = 0;
    public string point_equal = "";
    public string point_stronger = "";
    public string point_weaker = "";
    public int reward_item_classid_ = 0;

    public PvpCfgData()
    {
    }

    public PvpCfgData(PvpCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the map with a fresh PvpData per key. The ints are copied by value and the
    /// immutable strings are shared, so the clone shares no mutable state with src.
    /// </summary>
    public void Clone(PvpCfgData src)
    {
        pvp_datas_ = new Map<int, PvpData>(0);
        Map<int, PvpData>.Enumerator __pos_19 = src.pvp_datas_.GetEnumerator();
        while(__pos_19.MoveNext())
        {
            PvpData __value_19;
            __value_19 = new PvpData();
            __value_19.Clone(__pos_19.Current.Value);
            pvp_datas_[__pos_19.Current.Key] = __value_19;
        }
        battle_point_decline = src.battle_point_decline;
        left_time = src.left_time;
        point_equal = src.point_equal;
        point_stronger = src.point_stronger;
        point_weaker = src.point_weaker;
        reward_item_classid_ = src.reward_item_classid_;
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
                        // A Map-typed field 1 discards the current map before reading. Each entry
                        // is an I32 key followed by a nested PvpData struct.
                        pvp_datas_ = new Map<int, PvpData>(0);
                        TMap _map_20 = iprot.ReadMapBegin();
                        pvp_datas_.Reset(_map_20.Count);
                        for(int _i_20 = 0; _i_20 < _map_20.Count; _i_20++)
                        {
                            int _key_20;
                            PvpData _val_20;
                            _key_20 = iprot.ReadI32();
                            _val_20 = new PvpData();
                            _val_20.Read(iprot);
                            pvp_datas_[_key_20] = _val_20;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // Each int field is taken only when sent as I32. Any other wire type is
                    // skipped and the field keeps its prior value, zero on a fresh object.
                    if (field.Type == TType.I32) {
                        battle_point_decline = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        left_time = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    // The three text fields each accept only String; a mismatched type is skipped
                    // without clearing the current text.
                    if (field.Type == TType.String) {
                        point_equal = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.String) {
                        point_stronger = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.String) {
                        point_weaker = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32) {
                        reward_item_classid_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("PvpCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Only the map and the three strings have null guards, while the three ints are written on
        // every call. For example, with point_weaker null the output holds fields 1 to 5 and 7,
        // and a reader keeps its own point_weaker.
        if (pvp_datas_ != null) {
            field.Name = "pvp_datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, pvp_datas_.Count));
            Map<int, PvpData>.Enumerator __pos_21 = pvp_datas_.GetEnumerator();
            while(__pos_21.MoveNext())
            {
                oprot.WriteI32(__pos_21.Current.Key);
                __pos_21.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "battle_point_decline";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(battle_point_decline);
        oprot.WriteFieldEnd();
        field.Name = "left_time";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(left_time);
        oprot.WriteFieldEnd();
        if (point_equal != null) {
            field.Name = "point_equal";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(point_equal);
            oprot.WriteFieldEnd();
        }
        if (point_stronger != null) {
            field.Name = "point_stronger";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(point_stronger);
            oprot.WriteFieldEnd();
        }
        if (point_weaker != null) {
            field.Name = "point_weaker";
            field.Type = TType.String;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(point_weaker);
            oprot.WriteFieldEnd();
        }
        field.Name = "reward_item_classid_";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(reward_item_classid_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The reward of a range of PvP ranks, both bounds inclusive.
/// </summary>
public class PvpRankRewardData : TBase
{
    /// <summary>
    /// Both bounds travel as I16, so a rank in this table must fit in -32768..32767. Field 1 is the
    /// lower bound and field 2 the upper.
    /// </summary>
    public short min_rank_ = 0;
    public short max_rank_ = 0;

    public PvpRankRewardData()
    {
    }

    public PvpRankRewardData(PvpRankRewardData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Two short copies make a complete clone; src must be non-null.
    /// </summary>
    public void Clone(PvpRankRewardData src)
    {
        min_rank_ = src.min_rank_;
        max_rank_ = src.max_rank_;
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
                    // Each bound accepts only I16; a bound sent with another wire type is skipped
                    // and keeps its previous value.
                    if (field.Type == TType.I16) {
                        min_rank_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        max_rank_ = iprot.ReadI16();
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
    /// Both bounds are written unconditionally, so a range of 0..0 is sent as explicit zeros.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PvpRankRewardData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "min_rank_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(min_rank_);
        oprot.WriteFieldEnd();
        field.Name = "max_rank_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(max_rank_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The PvP rank reward table.
/// </summary>
public class PvpRankRewardCfgData : TBase
{
    /// <summary>
    /// Ranges keep stream order. Read and Write neither sort nor merge them, so a round trip gives
    /// back the exact sequence that was sent.
    /// </summary>
    public List<PvpRankRewardData> data_ = new List<PvpRankRewardData>();

    public PvpRankRewardCfgData()
    {
    }

    public PvpRankRewardCfgData(PvpRankRewardCfgData src)
    {
        Clone(src);
    }

    public void Clone(PvpRankRewardCfgData src)
    {
        // Every range is copied into a new PvpRankRewardData, so editing the clone's bounds does
        // not affect src.
        data_ = new List<PvpRankRewardData>();
        for(int __idx_22 = 0; __idx_22 < src.data_.Count; __idx_22++)
        {
            PvpRankRewardData __elem_22;
            __elem_22 = new PvpRankRewardData();
            __elem_22.Clone(src.data_[__idx_22]);
            data_.Add(__elem_22);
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
                        // A List-typed field 1 replaces the list before the elements are read; any
                        // other type is skipped and the old list stays.
                        data_ = new List<PvpRankRewardData>();
                        TList _list_23 = iprot.ReadListBegin();
                        for(int _i_23 = 0; _i_23 < _list_23.Count; _i_23++)
                        {
                            PvpRankRewardData _elem_23;
                            _elem_23 = new PvpRankRewardData();
                            _elem_23.Read(iprot);
                            data_.Add(_elem_23);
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
        TStruct struc = new TStruct("PvpRankRewardCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null list omits field 1. Otherwise a (Struct, count) header is followed by that many
        // two-field structs.
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, data_.Count));
            for(int __idx_24 = 0; __idx_24 < data_.Count; __idx_24++)
            {
                data_[__idx_24].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The ranking time table.
/// </summary>
public class RankTimeDataCfg : TBase
{

    public RankTimeDataCfg()
    {
    }

    public RankTimeDataCfg(RankTimeDataCfg src)
    {
        Clone(src);
    }

    public void Clone(RankTimeDataCfg src)
    {
    }

    /// <summary>
    /// Declares no fields, so Read discards every field in the stream. It only advances the
    /// protocol past this struct so an enclosing reader can continue.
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
    /// Writes an empty struct containing only the Stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RankTimeDataCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The rob action lists by id, each a list of event scripts.
/// </summary>
public class RobActionPoolCfg : TBase
{
    /// <summary>
    /// Keys are I16 ids and each value is a list of strings, so on the wire each map entry contains
    /// a container.
    /// </summary>
    public Map<short, List<string>> rob_action_map = new Map<short, List<string>>(0);

    public RobActionPoolCfg()
    {
    }

    public RobActionPoolCfg(RobActionPoolCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Each inner list is rebuilt element by element, so lists in the clone can be changed without
    /// touching src's lists. The strings themselves are shared, which is fine because they are
    /// immutable.
    /// </summary>
    public void Clone(RobActionPoolCfg src)
    {
        rob_action_map = new Map<short, List<string>>(0);
        Map<short, List<string>>.Enumerator __pos_25 = src.rob_action_map.GetEnumerator();
        while(__pos_25.MoveNext())
        {
            List<string> __value_25;
            __value_25 = new List<string>();
            for(int __idx_26 = 0; __idx_26 < __pos_25.Current.Value.Count; __idx_26++)
            {
                string __elem_26;
                __elem_26 = __pos_25.Current.Value[__idx_26];
                __value_25.Add(__elem_26);
            }
            rob_action_map[__pos_25.Current.Key] = __value_25;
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
                        // A Map-typed field 1 replaces the whole map; entries from any earlier
                        // Read are discarded.
                        rob_action_map = new Map<short, List<string>>(0);
                        TMap _map_27 = iprot.ReadMapBegin();
                        rob_action_map.Reset(_map_27.Count);
                        for(int _i_27 = 0; _i_27 < _map_27.Count; _i_27++)
                        {
                            short _key_27;
                            List<string> _val_27;
                            // Per entry, an I16 key is followed by a list header with its count
                            // and then that many strings. For example, key 3 with two scripts
                            // reads 3, (String, 2), the two strings, then the list end.
                            _key_27 = iprot.ReadI16();
                            _val_27 = new List<string>();
                            TList _list_28 = iprot.ReadListBegin();
                            for(int _i_28 = 0; _i_28 < _list_28.Count; _i_28++)
                            {
                                string _elem_28;
                                _elem_28 = iprot.ReadString();
                                _val_27.Add(_elem_28);
                            }
                            // Each inner list is closed before it is stored, keeping the nested
                            // Begin and End calls matched inside the outer map.
                            iprot.ReadListEnd();
                            rob_action_map[_key_27] = _val_27;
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
        TStruct struc = new TStruct("RobActionPoolCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (rob_action_map != null) {
            field.Name = "rob_action_map";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The outer header declares I16 keys and List values. Each inner list then writes its
            // own header with that value's count before its strings.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.List, rob_action_map.Count));
            Map<short, List<string>>.Enumerator __pos_29 = rob_action_map.GetEnumerator();
            while(__pos_29.MoveNext())
            {
                oprot.WriteI16(__pos_29.Current.Key);
                // The inner header's count comes from the same list the loop walks, so the
                // announced and written string counts agree.
                oprot.WriteListBegin(new TList(TType.String, __pos_29.Current.Value.Count));
                for(int __idx_30 = 0; __idx_30 < __pos_29.Current.Value.Count; __idx_30++)
                {
                    oprot.WriteString(__pos_29.Current.Value[__idx_30]);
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
/// The robot pool table.
/// </summary>
public class RobotPool : TBase
{

    public RobotPool()
    {
    }

    public RobotPool(RobotPool src)
    {
        Clone(src);
    }

    public void Clone(RobotPool src)
    {
    }

    /// <summary>
    /// No fields are declared, so every incoming field is skipped and the stream is consumed only
    /// up to this struct's Stop marker.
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
    /// Emits only the struct boundaries and the Stop marker, with no fields.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RobotPool");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The sensitive word table.
/// </summary>
public class SensitiveWordsFactory : TBase
{

    public SensitiveWordsFactory()
    {
    }

    public SensitiveWordsFactory(SensitiveWordsFactory src)
    {
        Clone(src);
    }

    public void Clone(SensitiveWordsFactory src)
    {
    }

    /// <summary>
    /// With no declared fields, Read skips every field, so any content sent for this struct is read
    /// past and dropped.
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
    /// Writes an empty struct: begin, the Stop marker and end.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SensitiveWordsFactory");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The sound paths by sound type.
/// </summary>
public class SoundCfg : TBase
{
    /// <summary>
    /// Keys are signed bytes on the wire (TType.Byte), so at most 256 distinct keys, -128..127, can
    /// be stored.
    /// </summary>
    public Map<sbyte, string> sounds_cfg_ = new Map<sbyte, string>(0);

    public SoundCfg()
    {
    }

    public SoundCfg(SoundCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Builds a new Map and shares the immutable string values, giving a clone with no shared
    /// mutable state.
    /// </summary>
    public void Clone(SoundCfg src)
    {
        sounds_cfg_ = new Map<sbyte, string>(0);
        Map<sbyte, string>.Enumerator __pos_31 = src.sounds_cfg_.GetEnumerator();
        while(__pos_31.MoveNext())
        {
            string __value_31;
            __value_31 = __pos_31.Current.Value;
            sounds_cfg_[__pos_31.Current.Key] = __value_31;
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
                        sounds_cfg_ = new Map<sbyte, string>(0);
                        TMap _map_32 = iprot.ReadMapBegin();
                        sounds_cfg_.Reset(_map_32.Count);
                        for(int _i_32 = 0; _i_32 < _map_32.Count; _i_32++)
                        {
                            sbyte _key_32;
                            string _val_32;
                            // ReadByte returns an sbyte that matches the key type directly. Write
                            // puts WriteByte in the same position, before each string.
                            _key_32 = iprot.ReadByte();
                            _val_32 = iprot.ReadString();
                            sounds_cfg_[_key_32] = _val_32;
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
        TStruct struc = new TStruct("SoundCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (sounds_cfg_ != null) {
            field.Name = "sounds_cfg_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header declares Byte keys and String values with the current count. A null map
            // leaves field 1 out, and a reader keeps its own empty map.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.String, sounds_cfg_.Count));
            Map<sbyte, string>.Enumerator __pos_33 = sounds_cfg_.GetEnumerator();
            while(__pos_33.MoveNext())
            {
                oprot.WriteByte(__pos_33.Current.Key);
                oprot.WriteString(__pos_33.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
