/*
 * Defines the Thrift-serializable config records for recharge offers and VIP levels. RechargeCfg
 * holds two id-keyed maps of RechargeCfgData, and each RechargeCfgData holds a list of
 * RechargeLimitReward tiers plus a byte-to-short map. VipLevelUpCfg holds a short-keyed map of
 * VipLevelUpCfgData. All five classes share one pattern: a copy constructor that calls Clone, a
 * Clone that builds fresh collections and fresh nested objects, a Read that loops over tagged
 * fields until the stop marker, and a Write that emits fields in ascending ID order. Containers
 * call Read, Write and Clone on their elements, so one call on a root object walks the whole tree.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A tier of a recharge's rebate: the rebate (vaule_) for the next time_ purchases.
/// </summary>
public class RechargeLimitReward : TBase
{
    /// <summary>
    /// Thrift field 1, carried as a 32-bit integer.
    /// </summary>
    public int time_ = 0;
    /// <summary>
    /// Thrift field 2, carried as a 16-bit integer (range -32768 to 32767). A value that arrives
    /// with any other wire type is skipped, so this keeps its prior value, which is 0 on a fresh
    /// object.
    /// </summary>
    public short vaule_ = 0;

    public RechargeLimitReward()
    {
    }

    /// <summary>
    /// Copy constructor. src must not be null, because Clone reads its fields directly and would
    /// throw a NullReferenceException.
    /// </summary>
    public RechargeLimitReward(RechargeLimitReward src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both fields are value types, so assigning them one by one gives a copy that is fully
    /// independent of src.
    /// </summary>
    public void Clone(RechargeLimitReward src)
    {
        time_ = src.time_;
        vaule_ = src.vaule_;
    }

    /// <summary>
    /// Dispatch is by field ID, so fields may arrive in any order. A field missing from the stream
    /// leaves the current value untouched, which means reading into a reused object can mix its old
    /// values with the new ones.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // The stop marker closes the struct. Without this check the loop would go on to read
            // the bytes that follow the struct as if they were more fields.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        time_ = iprot.ReadI32();
                    } else {
                        // Skipping a wrongly typed field consumes exactly its bytes, which keeps
                        // the stream aligned for the next ReadFieldBegin.
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        vaule_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown IDs are skipped rather than rejected, so data written with additional
                // fields still parses.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // ReadFieldEnd runs for every field, including skipped ones, to keep the protocol's
            // begin/end pairing balanced.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Both fields are always written because they are value types. For example, time_ 3 and vaule_
    /// 50 give field 1 as I32 3, then field 2 as I16 50, then the stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RechargeLimitReward");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "time_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(time_);
        oprot.WriteFieldEnd();
        field.Name = "vaule_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(vaule_);
        oprot.WriteFieldEnd();
        // The stop marker is what the reader's loop waits for. Without it, Read would run on into
        // the following data.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A recharge: a month card (type 1) or a gold pack; its price (yuan), discount (100 none), the gold it gives (volume_), the rebate tiers and the extra data (4 the flat rebate).
/// </summary>
public class RechargeCfgData : TBase
{
    /// <summary>
    /// Thrift field 1 (I16). When this object sits inside RechargeCfg, Read takes the map key from
    /// the stream separately, and nothing here checks that the key equals this id_.
    /// </summary>
    public short id_ = 0;
    /// <summary>
    /// Thrift field 2, carried as a single signed byte (range -128 to 127).
    /// </summary>
    public sbyte type_ = 0;
    /// <summary>
    /// Thrift fields 3 to 5 (price_, discount_, volume_) are all carried as I32 and always written.
    /// </summary>
    public int price_ = 0;
    public int discount_ = 0;
    public int volume_ = 0;
    /// <summary>
    /// Thrift field 6. It starts as an empty list, so a fresh object writes an empty list rather
    /// than omitting the field.
    /// </summary>
    public List<RechargeLimitReward> limit_reward_ = new List<RechargeLimitReward>();
    /// <summary>
    /// Thrift field 7, with byte keys and 16-bit values. It starts empty, like the list.
    /// </summary>
    public Map<sbyte, short> extra_data_ = new Map<sbyte, short>(0);

    public RechargeCfgData()
    {
    }

    public RechargeCfgData(RechargeCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: the tier list and the extra-data map are replaced with new instances rather than
    /// cleared. Code still holding the old collections is therefore unaffected, and later edits to
    /// the copy never reach src.
    /// </summary>
    public void Clone(RechargeCfgData src)
    {
        id_ = src.id_;
        type_ = src.type_;
        price_ = src.price_;
        discount_ = src.discount_;
        volume_ = src.volume_;
        // Each tier is cloned into a new RechargeLimitReward, so the copy's tiers are separate
        // objects in the same order as src.
        limit_reward_ = new List<RechargeLimitReward>();
        for(int __idx_1 = 0; __idx_1 < src.limit_reward_.Count; __idx_1++)
        {
            RechargeLimitReward __elem_1;
            __elem_1 = new RechargeLimitReward();
            __elem_1.Clone(src.limit_reward_[__idx_1]);
            limit_reward_.Add(__elem_1);
        }
        // Keys and values are value types, so copying each entry by assignment is enough for an
        // independent map.
        extra_data_ = new Map<sbyte, short>(0);
        Map<sbyte, short>.Enumerator __pos_2 = src.extra_data_.GetEnumerator();
        while(__pos_2.MoveNext())
        {
            short __value_2;
            __value_2 = __pos_2.Current.Value;
            extra_data_[__pos_2.Current.Key] = __value_2;
        }
    }

    /// <summary>
    /// The list and the map are replaced only when fields 6 and 7 arrive with the expected List and
    /// Map types. Otherwise they keep whatever they held before this call.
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
                    if (field.Type == TType.Byte) {
                        type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        price_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        discount_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        volume_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.List) {
                        // A fresh list is allocated before the elements are read. Calling Read
                        // twice therefore does not append the second stream's tiers to the
                        // first's.
                        limit_reward_ = new List<RechargeLimitReward>();
                        TList _list_3 = iprot.ReadListBegin();
                        // The element count comes from the list header. Each element is decoded by
                        // RechargeLimitReward.Read, which consumes exactly one struct including
                        // its stop marker.
                        for(int _i_3 = 0; _i_3 < _list_3.Count; _i_3++)
                        {
                            RechargeLimitReward _elem_3;
                            _elem_3 = new RechargeLimitReward();
                            _elem_3.Read(iprot);
                            limit_reward_.Add(_elem_3);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.Map) {
                        // A new map replaces the old one, and Reset is given the count from the
                        // map header before any entry is added.
                        extra_data_ = new Map<sbyte, short>(0);
                        TMap _map_4 = iprot.ReadMapBegin();
                        extra_data_.Reset(_map_4.Count);
                        for(int _i_4 = 0; _i_4 < _map_4.Count; _i_4++)
                        {
                            sbyte _key_4;
                            short _val_4;
                            // Key then value, in the same order that Write emits them with
                            // WriteByte followed by WriteI16. Swapping the order would misread
                            // every later byte.
                            _key_4 = iprot.ReadByte();
                            _val_4 = iprot.ReadI16();
                            extra_data_[_key_4] = _val_4;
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
    /// Fields 1 to 5 are always written. Fields 6 and 7 are written only when their collections are
    /// non-null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RechargeCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(id_);
        oprot.WriteFieldEnd();
        field.Name = "type_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(type_);
        oprot.WriteFieldEnd();
        field.Name = "price_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(price_);
        oprot.WriteFieldEnd();
        field.Name = "discount_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(discount_);
        oprot.WriteFieldEnd();
        field.Name = "volume_";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(volume_);
        oprot.WriteFieldEnd();
        // When the list is null, field 6 is omitted entirely. A reader then keeps its own default,
        // an empty list for a fresh object.
        if (limit_reward_ != null) {
            field.Name = "limit_reward_";
            field.Type = TType.List;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            // The header declares the element type Struct and the count up front. The count must
            // equal the number of element Writes that follow, or the reader's loop falls out of
            // step.
            oprot.WriteListBegin(new TList(TType.Struct, limit_reward_.Count));
            for(int __idx_5 = 0; __idx_5 < limit_reward_.Count; __idx_5++)
            {
                limit_reward_[__idx_5].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        // Same rule for the map: a null map omits field 7.
        if (extra_data_ != null) {
            field.Name = "extra_data_";
            field.Type = TType.Map;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            // The header declares Byte keys, I16 values and the entry count. These must match what
            // Read checks and reads per entry.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, extra_data_.Count));
            Map<sbyte, short>.Enumerator __pos_6 = extra_data_.GetEnumerator();
            while(__pos_6.MoveNext())
            {
                // Each entry is a key followed directly by its value, with no per-entry framing.
                oprot.WriteByte(__pos_6.Current.Key);
                oprot.WriteI16(__pos_6.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 充值配置: the month cards and the gold packs by id.
/// </summary>
public class RechargeCfg : TBase
{
    /// <summary>
    /// Thrift field 1: offers keyed by a short id.
    /// </summary>
    public Map<short, RechargeCfgData> recharge_card_map_ = new Map<short, RechargeCfgData>(0);
    /// <summary>
    /// Thrift field 2, with the same structure as field 1.
    /// </summary>
    public Map<short, RechargeCfgData> recharge_good_map_ = new Map<short, RechargeCfgData>(0);

    public RechargeCfg()
    {
    }

    public RechargeCfg(RechargeCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both maps are rebuilt with a newly cloned RechargeCfgData per entry. The copy shares no data
    /// objects with src, down to each offer's tiers and extra-data map.
    /// </summary>
    public void Clone(RechargeCfg src)
    {
        recharge_card_map_ = new Map<short, RechargeCfgData>(0);
        Map<short, RechargeCfgData>.Enumerator __pos_7 = src.recharge_card_map_.GetEnumerator();
        while(__pos_7.MoveNext())
        {
            RechargeCfgData __value_7;
            __value_7 = new RechargeCfgData();
            __value_7.Clone(__pos_7.Current.Value);
            recharge_card_map_[__pos_7.Current.Key] = __value_7;
        }
        recharge_good_map_ = new Map<short, RechargeCfgData>(0);
        Map<short, RechargeCfgData>.Enumerator __pos_8 = src.recharge_good_map_.GetEnumerator();
        while(__pos_8.MoveNext())
        {
            RechargeCfgData __value_8;
            __value_8 = new RechargeCfgData();
            __value_8.Clone(__pos_8.Current.Value);
            recharge_good_map_[__pos_8.Current.Key] = __value_8;
        }
    }

    /// <summary>
    /// Each map field is decoded into a new map. A map field absent from the stream leaves the
    /// existing map as it was.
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
                        recharge_card_map_ = new Map<short, RechargeCfgData>(0);
                        TMap _map_9 = iprot.ReadMapBegin();
                        // Reset receives the entry count from the header before the loop fills the
                        // map.
                        recharge_card_map_.Reset(_map_9.Count);
                        for(int _i_9 = 0; _i_9 < _map_9.Count; _i_9++)
                        {
                            short _key_9;
                            RechargeCfgData _val_9;
                            // The key is read before its struct, matching Write's WriteI16
                            // followed by the value's own Write.
                            _key_9 = iprot.ReadI16();
                            // A new RechargeCfgData per entry, filled by its own Read, which walks
                            // down into the tiers and the extra data.
                            _val_9 = new RechargeCfgData();
                            _val_9.Read(iprot);
                            recharge_card_map_[_key_9] = _val_9;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        recharge_good_map_ = new Map<short, RechargeCfgData>(0);
                        TMap _map_10 = iprot.ReadMapBegin();
                        recharge_good_map_.Reset(_map_10.Count);
                        for(int _i_10 = 0; _i_10 < _map_10.Count; _i_10++)
                        {
                            short _key_10;
                            RechargeCfgData _val_10;
                            // Same key-then-struct order as field 1.
                            _key_10 = iprot.ReadI16();
                            _val_10 = new RechargeCfgData();
                            _val_10.Read(iprot);
                            recharge_good_map_[_key_10] = _val_10;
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
    /// Each map is written only when non-null. Its entries are emitted in the enumerator's order,
    /// and each value writes its own nested struct.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RechargeCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (recharge_card_map_ != null) {
            field.Name = "recharge_card_map_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header declares I16 keys, Struct values and the entry count. The count must
            // match the number of key/value pairs written below.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, recharge_card_map_.Count));
            Map<short, RechargeCfgData>.Enumerator __pos_11 = recharge_card_map_.GetEnumerator();
            while(__pos_11.MoveNext())
            {
                oprot.WriteI16(__pos_11.Current.Key);
                __pos_11.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (recharge_good_map_ != null) {
            field.Name = "recharge_good_map_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // Same layout as field 1, under ID 2.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, recharge_good_map_.Count));
            Map<short, RechargeCfgData>.Enumerator __pos_12 = recharge_good_map_.GetEnumerator();
            while(__pos_12.MoveNext())
            {
                oprot.WriteI16(__pos_12.Current.Key);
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
/// A VIP level: the VIP experience (recharged gold) it needs over the level before, the gold its level gift costs and what the level grants.
/// </summary>
public class VipLevelUpCfgData : TBase
{
    /// <summary>
    /// Thrift field 1 (I16). As with the recharge data, the key used in VipLevelUpCfg is read
    /// separately from this value.
    /// </summary>
    public short level_ = 0;
    /// <summary>
    /// Thrift fields 2 and 3 (need_exp_ and gift_price_) are I32 and always written.
    /// </summary>
    public int need_exp_ = 0;
    public int gift_price_ = 0;
    /// <summary>
    /// Thrift field 4. It defaults to an empty string, so a fresh object writes field 4 as "".
    /// </summary>
    public string desc_ = "";

    public VipLevelUpCfgData()
    {
    }

    public VipLevelUpCfgData(VipLevelUpCfgData src)
    {
        Clone(src);
    }

    public void Clone(VipLevelUpCfgData src)
    {
        level_ = src.level_;
        need_exp_ = src.need_exp_;
        gift_price_ = src.gift_price_;
        // Strings are immutable, so sharing the reference still leaves the copy independent of
        // src.
        desc_ = src.desc_;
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
                        level_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        need_exp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        gift_price_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    // A string is read only when the wire type is String. Otherwise desc_ keeps
                    // its previous value.
                    if (field.Type == TType.String) {
                        desc_ = iprot.ReadString();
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
        TStruct struc = new TStruct("VipLevelUpCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "level_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        field.Name = "need_exp_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(need_exp_);
        oprot.WriteFieldEnd();
        field.Name = "gift_price_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(gift_price_);
        oprot.WriteFieldEnd();
        // A null desc_ omits field 4, and a reader then keeps its own default.
        if (desc_ != null) {
            field.Name = "desc_";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(desc_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// VIP等级配置: the VIP levels.
/// </summary>
public class VipLevelUpCfg : TBase
{
    /// <summary>
    /// Thrift field 1: level data keyed by a short.
    /// </summary>
    public Map<short, VipLevelUpCfgData> data_ = new Map<short, VipLevelUpCfgData>(0);

    public VipLevelUpCfg()
    {
    }

    public VipLevelUpCfg(VipLevelUpCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// The map is rebuilt with a cloned VipLevelUpCfgData per entry, so the copy shares no data
    /// objects with src.
    /// </summary>
    public void Clone(VipLevelUpCfg src)
    {
        data_ = new Map<short, VipLevelUpCfgData>(0);
        Map<short, VipLevelUpCfgData>.Enumerator __pos_13 = src.data_.GetEnumerator();
        while(__pos_13.MoveNext())
        {
            VipLevelUpCfgData __value_13;
            __value_13 = new VipLevelUpCfgData();
            __value_13.Clone(__pos_13.Current.Value);
            data_[__pos_13.Current.Key] = __value_13;
        }
    }

    /// <summary>
    /// Field 1 replaces data_ only when it arrives as a Map. Any other field or type is skipped,
    /// and data_ is left as it was.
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
                        data_ = new Map<short, VipLevelUpCfgData>(0);
                        TMap _map_14 = iprot.ReadMapBegin();
                        // Reset receives the header's entry count before the entries are added.
                        data_.Reset(_map_14.Count);
                        for(int _i_14 = 0; _i_14 < _map_14.Count; _i_14++)
                        {
                            short _key_14;
                            VipLevelUpCfgData _val_14;
                            // The key is read first, then the struct through
                            // VipLevelUpCfgData.Read. This mirrors the order Write uses.
                            _key_14 = iprot.ReadI16();
                            _val_14 = new VipLevelUpCfgData();
                            _val_14.Read(iprot);
                            data_[_key_14] = _val_14;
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
    /// The map is written only when non-null, followed by the stop marker that ends the reader's
    /// loop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("VipLevelUpCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The entry count in the header must equal the number of key/struct pairs the loop
            // writes, or the reader misreads everything after this map.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, data_.Count));
            Map<short, VipLevelUpCfgData>.Enumerator __pos_15 = data_.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteI16(__pos_15.Current.Key);
                __pos_15.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
