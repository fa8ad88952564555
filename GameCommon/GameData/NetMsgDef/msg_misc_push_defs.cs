/*
 * Serializable message records, each a TBase that can deep-copy itself and read or write its
 * fields through a Thrift TProtocol. Write emits fields with their numeric IDs and wire types in
 * ascending ID order, writes reference-typed fields only when they are non-null, and ends with a
 * stop marker. Read loops over incoming fields in whatever order they arrive, dispatching on ID
 * and skipping any unknown ID or any field whose wire type differs from the expected one. Several
 * records nest others, so their Read, Write and Clone calls chain downward: the money record sits
 * inside UpdatePlayerSelfLookingData, the draw record inside ServantEmployRspData's list, and the
 * reward inside the tier inside AccumRechargeData. No state is shared between instances; nested
 * single structs are filled in place, while maps and lists are replaced by newly built containers.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// One servant out of an employ or a seek: its class id and the type code of the draw (1820: a class soul).
/// </summary>
public class ServantEmployOutData : TBase
{
    /// <summary>
    /// Field 1 on the wire, sent as a 16-bit integer; Read leaves it at its current value when the
    /// field is absent or arrives with another wire type.
    /// </summary>
    public short class_id_ = 0;
    /// <summary>
    /// Field 2, also I16. The value is passed through as it is; nothing in this class checks it
    /// against a range.
    /// </summary>
    public short type_code_ = 0;

    /// <summary>
    /// Leaves both codes at 0 until Read or Clone fills them.
    /// </summary>
    public ServantEmployOutData()
    {
    }

    /// <summary>
    /// Copy constructor: the field initializers have already run when Clone copies over them, and a
    /// null src throws NullReferenceException on its first field access.
    /// </summary>
    public ServantEmployOutData(ServantEmployOutData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies both shorts by value, so later changes to the copy and to src never affect each
    /// other.
    /// </summary>
    public void Clone(ServantEmployOutData src)
    {
        class_id_ = src.class_id_;
        type_code_ = src.type_code_;
    }

    /// <summary>
    /// Reads fields until the stop marker, matching each by ID and wire type. Fields not present in
    /// the stream keep whatever this instance already held, so reusing one instance for a second
    /// Read can mix old and new values.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            // ReadFieldBegin returns the field header with its type and ID; a Stop type ends the
            // struct, and the loop exits before ReadFieldEnd is called for it.
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            // Dispatch is by numeric ID alone; the field names that Write puts into TField play no
            // part in matching here.
            switch (field.ID)
            {
                case 1:
                    // Each read is guarded by a type check: reading an I32 field with ReadI16
                    // would consume the wrong number of bytes and misalign the stream, so a
                    // mistyped field is skipped and class_id_ keeps its prior value.
                    if (field.Type == TType.I16) {
                        class_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        type_code_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // IDs this class does not define are skipped whole, so a sender that adds fields
                // with new IDs does not break this reader.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Runs after every field, skipped ones included, so each ReadFieldBegin is matched by
            // a ReadFieldEnd.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes both fields unconditionally, since value types cannot be null. For class_id_ = 5 and
    /// type_code_ = 2 the stream carries field 1 (I16) 5, field 2 (I16) 2, then the stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantEmployOutData");
        oprot.WriteStructBegin(struc);
        // One TField instance is reused; Name, Type and ID are all reassigned before each
        // WriteFieldBegin, so a field added here must set all three or it inherits the previous
        // field's values.
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "type_code_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(type_code_);
        oprot.WriteFieldEnd();
        // The stop marker is what ends the reader's loop; without it the reader would take
        // whatever bytes follow as another field header.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The money the player sees of itself.
/// </summary>
public class SelfLookingData : TBase
{
    /// <summary>
    /// Field 1, a 64-bit value sent as I64.
    /// </summary>
    public long silver_money_ = 0L;
    /// <summary>
    /// Field 2, also I64; it stays 0 until Read or Clone sets it.
    /// </summary>
    public long gold_money_ = 0L;

    public SelfLookingData()
    {
    }

    public SelfLookingData(SelfLookingData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Value copy of both longs; no references are shared.
    /// </summary>
    public void Clone(SelfLookingData src)
    {
        silver_money_ = src.silver_money_;
        gold_money_ = src.gold_money_;
    }

    /// <summary>
    /// Same ID-and-type dispatch as the other records. An absent field keeps its existing value,
    /// which matters because UpdatePlayerSelfLookingData reads into its existing looking_data_
    /// rather than into a new instance.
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
                    // Only an I64 header is accepted for ID 1; any other type is skipped and
                    // silver_money_ is left untouched.
                    if (field.Type == TType.I64) {
                        silver_money_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        gold_money_ = iprot.ReadI64();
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
    /// Both longs are always sent, so a receiver gets a balance of 0 as an explicit 0 rather than
    /// as a missing field that would keep its old value.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SelfLookingData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "silver_money_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(silver_money_);
        oprot.WriteFieldEnd();
        field.Name = "gold_money_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(gold_money_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The player's silver and gold as they are now.
/// </summary>
public class UpdatePlayerSelfLookingData : TBase
{
    /// <summary>
    /// Created by the initializer so that Clone and Read can fill it in place; Write emits it as
    /// field 1 only while it is non-null.
    /// </summary>
    public SelfLookingData looking_data_ = new SelfLookingData();

    public UpdatePlayerSelfLookingData()
    {
    }

    public UpdatePlayerSelfLookingData(UpdatePlayerSelfLookingData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into the existing looking_data_ instead of replacing it, so any outside reference to
    /// looking_data_ sees the new values. This needs looking_data_ to be non-null; the copy
    /// constructor meets that because field initializers run before its body.
    /// </summary>
    public void Clone(UpdatePlayerSelfLookingData src)
    {
        looking_data_.Clone(src.looking_data_);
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
                    // The nested struct reads its own begin, fields and stop marker from the same
                    // protocol; a field 1 that is not a Struct is skipped whole.
                    if (field.Type == TType.Struct) {
                        // Reads into the current instance, so, following SelfLookingData.Read, a
                        // money field missing from the nested stream keeps its earlier value.
                        looking_data_.Read(iprot);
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
    /// Emits the nested struct as field 1 only when looking_data_ is non-null; if it is null, the
    /// struct is only a stop marker and the reader keeps its own nested instance.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("UpdatePlayerSelfLookingData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (looking_data_ != null) {
            field.Name = "looking_data_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            looking_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Values of the player that changed, by their tag (SelfLookingDataTypes): the long ones and the int ones.
/// </summary>
public class UpdatePlayerSelfLookingAllData : TBase
{
    /// <summary>
    /// Field 1: sbyte keys to 64-bit values, sent as a map of Byte to I64.
    /// </summary>
    public Map<sbyte, long> long_data_ = new Map<sbyte, long>(0);
    /// <summary>
    /// Field 2: sbyte keys to 32-bit values, sent as a map of Byte to I32.
    /// </summary>
    public Map<sbyte, int> short_data_ = new Map<sbyte, int>(0);

    public UpdatePlayerSelfLookingAllData()
    {
    }

    public UpdatePlayerSelfLookingAllData(UpdatePlayerSelfLookingAllData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Builds new maps and copies each key and value, so later edits to either object's maps stay
    /// separate. Both maps of src must be non-null, since their enumerators are requested
    /// unconditionally.
    /// </summary>
    public void Clone(UpdatePlayerSelfLookingAllData src)
    {
        // The target map is replaced, not cleared, so entries the target held before the call are
        // gone after it.
        long_data_ = new Map<sbyte, long>(0);
        Map<sbyte, long>.Enumerator __pos_1 = src.long_data_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            long __value_1;
            __value_1 = __pos_1.Current.Value;
            long_data_[__pos_1.Current.Key] = __value_1;
        }
        short_data_ = new Map<sbyte, int>(0);
        Map<sbyte, int>.Enumerator __pos_2 = src.short_data_.GetEnumerator();
        while(__pos_2.MoveNext())
        {
            int __value_2;
            __value_2 = __pos_2.Current.Value;
            short_data_[__pos_2.Current.Key] = __value_2;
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
                        // A fresh map replaces the old one only when field 1 arrives as a Map; for
                        // any other header the old map stays as it was.
                        long_data_ = new Map<sbyte, long>(0);
                        // The map header gives key type, value type and entry count; the loop
                        // reads exactly that many key/value pairs, so a count that disagrees with
                        // the payload misaligns every field after it.
                        TMap _map_3 = iprot.ReadMapBegin();
                        // Reset is given the header's entry count before any entry is stored.
                        long_data_.Reset(_map_3.Count);
                        for(int _i_3 = 0; _i_3 < _map_3.Count; _i_3++)
                        {
                            sbyte _key_3;
                            long _val_3;
                            // ReadByte returns an sbyte here, matching the sbyte key that Write
                            // sends with WriteByte; the key is read before its value, in the same
                            // order Write emits them.
                            _key_3 = iprot.ReadByte();
                            _val_3 = iprot.ReadI64();
                            long_data_[_key_3] = _val_3;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // Same pattern as field 1, but each value is read with ReadI32 to match
                        // the I32 value type Write declares for field 2.
                        short_data_ = new Map<sbyte, int>(0);
                        TMap _map_4 = iprot.ReadMapBegin();
                        short_data_.Reset(_map_4.Count);
                        for(int _i_4 = 0; _i_4 < _map_4.Count; _i_4++)
                        {
                            sbyte _key_4;
                            int _val_4;
                            _key_4 = iprot.ReadByte();
                            _val_4 = iprot.ReadI32();
                            short_data_[_key_4] = _val_4;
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
    /// Each map is written only when non-null. For long_data_ = {3: 100} the stream holds field 1
    /// (Map), header (Byte, I64, 1), key 3, value 100, then field 2 if present, then stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("UpdatePlayerSelfLookingAllData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (long_data_ != null) {
            field.Name = "long_data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header's count comes from Count before the loop runs, so the map must not change
            // while it is being written or the header and the entries would disagree.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I64, long_data_.Count));
            Map<sbyte, long>.Enumerator __pos_5 = long_data_.GetEnumerator();
            while(__pos_5.MoveNext())
            {
                oprot.WriteByte(__pos_5.Current.Key);
                oprot.WriteI64(__pos_5.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (short_data_ != null) {
            field.Name = "short_data_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // The I32 value type here must agree with Read's ReadI32 for field 2; an I64 on one
            // side and I32 on the other would make the reader skip the whole map.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, short_data_.Count));
            Map<sbyte, int>.Enumerator __pos_6 = short_data_.GetEnumerator();
            while(__pos_6.MoveNext())
            {
                oprot.WriteByte(__pos_6.Current.Key);
                oprot.WriteI32(__pos_6.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The dragon tower's defend data and the activities' state as they are now.
/// </summary>
public class ActivityDataChange : TBase
{
    /// <summary>
    /// Field 1, a nested struct filled in place by Read and Clone.
    /// </summary>
    public DefendActivityData dragon_data_ = new DefendActivityData();
    /// <summary>
    /// Field 2, also nested and filled in place.
    /// </summary>
    public ActivityInfo changes_ = new ActivityInfo();

    public ActivityDataChange()
    {
    }

    public ActivityDataChange(ActivityDataChange src)
    {
        Clone(src);
    }

    /// <summary>
    /// Delegates to each nested type's Clone, copying into the existing instances; both must be
    /// non-null, which the initializers guarantee for a newly constructed object.
    /// </summary>
    public void Clone(ActivityDataChange src)
    {
        dragon_data_.Clone(src.dragon_data_);
        changes_.Clone(src.changes_);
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
                // Field 1 is read only when its header type is Struct; the nested Read consumes
                // the struct's own fields through its stop marker, leaving the stream at the next
                // field header here.
                case 1:
                    if (field.Type == TType.Struct) {
                        dragon_data_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Field 2 follows the same rule; the two nested reads are independent, so either
                // can arrive alone and the other keeps its earlier contents.
                case 2:
                    if (field.Type == TType.Struct) {
                        changes_.Read(iprot);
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
    /// Writes field 1 then field 2, each only when non-null; a reader that gets neither keeps its
    /// initial nested instances.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ActivityDataChange");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (dragon_data_ != null) {
            field.Name = "dragon_data_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            dragon_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (changes_ != null) {
            field.Name = "changes_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            changes_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Items of the bag that changed, by guid (an item of count 0 left the bag), and why (DataChangeReasons).
/// </summary>
public class BagDataChanges : TBase
{
    /// <summary>
    /// Field 1: 64-bit keys to nested item records, sent as a map of I64 to Struct.
    /// </summary>
    public Map<long, ItemDataBase> changes_ = new Map<long, ItemDataBase>(0);
    /// <summary>
    /// Field 2, a single byte that Write always sends.
    /// </summary>
    public sbyte reason_ = 0;

    public BagDataChanges()
    {
    }

    public BagDataChanges(BagDataChanges src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: a new map, and for each entry a new ItemDataBase cloned from the source's value,
    /// so no item object is shared between src and this. src.changes_ must be non-null.
    /// </summary>
    public void Clone(BagDataChanges src)
    {
        changes_ = new Map<long, ItemDataBase>(0);
        Map<long, ItemDataBase>.Enumerator __pos_7 = src.changes_.GetEnumerator();
        while(__pos_7.MoveNext())
        {
            ItemDataBase __value_7;
            // A new element per entry keeps the copy independent; storing the source's value
            // object directly would let edits to one bag change the other.
            __value_7 = new ItemDataBase();
            __value_7.Clone(__pos_7.Current.Value);
            changes_[__pos_7.Current.Key] = __value_7;
        }
        reason_ = src.reason_;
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
                        // The old map is dropped only when field 1 arrives as a Map; each value is
                        // a new ItemDataBase read right after its I64 key.
                        changes_ = new Map<long, ItemDataBase>(0);
                        TMap _map_8 = iprot.ReadMapBegin();
                        changes_.Reset(_map_8.Count);
                        for(int _i_8 = 0; _i_8 < _map_8.Count; _i_8++)
                        {
                            long _key_8;
                            ItemDataBase _val_8;
                            _key_8 = iprot.ReadI64();
                            _val_8 = new ItemDataBase();
                            // The item's own stop marker tells its Read where the value ends, so
                            // the next loop pass starts at the following key.
                            _val_8.Read(iprot);
                            changes_[_key_8] = _val_8;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // reason_ is accepted only with a Byte header; any other type leaves the
                    // previous reason in place.
                    if (field.Type == TType.Byte) {
                        reason_ = iprot.ReadByte();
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
    /// Writes the map when non-null, then reason_ always. Each map value's Write is called
    /// directly, so every value must be non-null or the call throws NullReferenceException.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("BagDataChanges");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (changes_ != null) {
            field.Name = "changes_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header is (I64, Struct, Count): a map of two items yields count 2 followed by
            // two key/struct pairs.
            oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, changes_.Count));
            Map<long, ItemDataBase>.Enumerator __pos_9 = changes_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                oprot.WriteI64(__pos_9.Current.Key);
                __pos_9.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "reason_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // reason_ goes out even when changes_ is null, so a receiver always gets a reason,
        // possibly 0.
        oprot.WriteByte(reason_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Servants of the bag that changed, by guid (one of status SERVANT_DELETE left the bag), and the
/// covenant (souls by servant class) that changed with them.
/// </summary>
public class ServantDataChanges : TBase
{
    /// <summary>
    /// Field 1: 64-bit keys to nested servant records, a map of I64 to Struct.
    /// </summary>
    public Map<long, ServantItemData> changes_ = new Map<long, ServantItemData>(0);
    /// <summary>
    /// Field 2: 16-bit keys to 32-bit values, a map of I16 to I32.
    /// </summary>
    public Map<short, int> covenant_ = new Map<short, int>(0);

    public ServantDataChanges()
    {
    }

    public ServantDataChanges(ServantDataChanges src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds both maps: servant records are cloned one by one, while the integer pairs are
    /// copied straight across. Both source maps must be non-null.
    /// </summary>
    public void Clone(ServantDataChanges src)
    {
        changes_ = new Map<long, ServantItemData>(0);
        Map<long, ServantItemData>.Enumerator __pos_10 = src.changes_.GetEnumerator();
        while(__pos_10.MoveNext())
        {
            ServantItemData __value_10;
            __value_10 = new ServantItemData();
            __value_10.Clone(__pos_10.Current.Value);
            changes_[__pos_10.Current.Key] = __value_10;
        }
        covenant_ = new Map<short, int>(0);
        Map<short, int>.Enumerator __pos_11 = src.covenant_.GetEnumerator();
        while(__pos_11.MoveNext())
        {
            // Keys and values are plain integers here, so no temporary or Clone is needed.
            covenant_[__pos_11.Current.Key] = __pos_11.Current.Value;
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
                        // A fresh servant map replaces the old one only when field 1 arrives as a
                        // Map; each value is a new ServantItemData read from the stream after its
                        // I64 key.
                        changes_ = new Map<long, ServantItemData>(0);
                        TMap _map_11 = iprot.ReadMapBegin();
                        changes_.Reset(_map_11.Count);
                        for(int _i_11 = 0; _i_11 < _map_11.Count; _i_11++)
                        {
                            long _key_11;
                            ServantItemData _val_11;
                            _key_11 = iprot.ReadI64();
                            _val_11 = new ServantItemData();
                            _val_11.Read(iprot);
                            changes_[_key_11] = _val_11;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // covenant_ is replaced only when field 2 arrives; if a stream carries
                        // only field 1, an instance that is read again keeps its earlier covenant
                        // entries.
                        covenant_ = new Map<short, int>(0);
                        TMap _map_13 = iprot.ReadMapBegin();
                        covenant_.Reset(_map_13.Count);
                        for(int _i_13 = 0; _i_13 < _map_13.Count; _i_13++)
                        {
                            short _key_13;
                            int _val_13;
                            // The key is read as I16 and the value as I32, the same order and
                            // types that Write emits for this map.
                            _key_13 = iprot.ReadI16();
                            _val_13 = iprot.ReadI32();
                            covenant_[_key_13] = _val_13;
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
    /// Writes changes_ then covenant_, each only when non-null; every servant value must be
    /// non-null for its Write call to succeed.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantDataChanges");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (changes_ != null) {
            field.Name = "changes_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, changes_.Count));
            Map<long, ServantItemData>.Enumerator __pos_12 = changes_.GetEnumerator();
            while(__pos_12.MoveNext())
            {
                oprot.WriteI64(__pos_12.Current.Key);
                __pos_12.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (covenant_ != null) {
            field.Name = "covenant_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // Header (I16, I32, Count): a covenant of {12: 3} gives count 1, key 12, value 3.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.I32, covenant_.Count));
            Map<short, int>.Enumerator __pos_14 = covenant_.GetEnumerator();
            while(__pos_14.MoveNext())
            {
                oprot.WriteI16(__pos_14.Current.Key);
                oprot.WriteI32(__pos_14.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The player's attack, max hp, defence and hit as they are now.
/// </summary>
public class CreatureADHChanges : TBase
{
    /// <summary>
    /// The four stats are fields 1 to 4 in declaration order, each an I32.
    /// </summary>
    public int atk_ = 0;
    public int max_hp_ = 0;
    public int def_ = 0;
    public int hit_ = 0;

    public CreatureADHChanges()
    {
    }

    public CreatureADHChanges(CreatureADHChanges src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the four ints by value.
    /// </summary>
    public void Clone(CreatureADHChanges src)
    {
        atk_ = src.atk_;
        max_hp_ = src.max_hp_;
        def_ = src.def_;
        hit_ = src.hit_;
    }

    /// <summary>
    /// Each of IDs 1 to 4 requires an I32 header; a mistyped or missing stat keeps its previous
    /// value, so a partial stream yields a mix of old and new stats.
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
                        atk_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        max_hp_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        def_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        hit_ = iprot.ReadI32();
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
    /// All four are written in ID order 1 to 4: atk 10, max hp 200, def 5 and hit 3 become four I32
    /// fields with those values, followed by stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("CreatureADHChanges");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "atk_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(atk_);
        oprot.WriteFieldEnd();
        field.Name = "max_hp_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(max_hp_);
        oprot.WriteFieldEnd();
        field.Name = "def_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(def_);
        oprot.WriteFieldEnd();
        field.Name = "hit_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hit_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The servants the employ library offers now (by slot, their class ids) and when it was renewed.
/// </summary>
public class ServantEmployLibData : TBase
{
    /// <summary>
    /// Field 1: 16-bit keys to 16-bit values, a map of I16 to I16.
    /// </summary>
    public Map<short, short> servant_map_ = new Map<short, short>(0);
    /// <summary>
    /// Field 2, a 64-bit value always written; Read accepts it only with an I64 header.
    /// </summary>
    public long update_time_ = 0L;

    public ServantEmployLibData()
    {
    }

    public ServantEmployLibData(ServantEmployLibData src)
    {
        Clone(src);
    }

    /// <summary>
    /// New map with each pair copied, then update_time_ copied by value; src.servant_map_ must be
    /// non-null.
    /// </summary>
    public void Clone(ServantEmployLibData src)
    {
        servant_map_ = new Map<short, short>(0);
        Map<short, short>.Enumerator __pos_13 = src.servant_map_.GetEnumerator();
        while(__pos_13.MoveNext())
        {
            short __value_13;
            __value_13 = __pos_13.Current.Value;
            servant_map_[__pos_13.Current.Key] = __value_13;
        }
        update_time_ = src.update_time_;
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
                        // Replaced only when field 1 arrives as a Map; the loop reads as many
                        // pairs as the header's count, each an I16 key then an I16 value.
                        servant_map_ = new Map<short, short>(0);
                        TMap _map_14 = iprot.ReadMapBegin();
                        servant_map_.Reset(_map_14.Count);
                        for(int _i_14 = 0; _i_14 < _map_14.Count; _i_14++)
                        {
                            short _key_14;
                            short _val_14;
                            _key_14 = iprot.ReadI16();
                            _val_14 = iprot.ReadI16();
                            servant_map_[_key_14] = _val_14;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        update_time_ = iprot.ReadI64();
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
    /// servant_map_ goes out when non-null, then update_time_ unconditionally. An empty map still
    /// writes a header with count 0, which makes a reader replace its map with an empty one,
    /// whereas a null map sends nothing and the reader keeps its old map.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantEmployLibData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (servant_map_ != null) {
            field.Name = "servant_map_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, servant_map_.Count));
            Map<short, short>.Enumerator __pos_15 = servant_map_.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteI16(__pos_15.Current.Key);
                oprot.WriteI16(__pos_15.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "update_time_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(update_time_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Mission records that changed by a sweep, by mission.
/// </summary>
public class AutoMissionChangeData : TBase
{
    /// <summary>
    /// Field 1: sbyte keys to nested mission records, a map of Byte to Struct.
    /// </summary>
    public Map<sbyte, MissionRecord> changes_ = new Map<sbyte, MissionRecord>(0);

    public AutoMissionChangeData()
    {
    }

    public AutoMissionChangeData(AutoMissionChangeData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy with a new MissionRecord cloned per entry; src.changes_ must be non-null.
    /// </summary>
    public void Clone(AutoMissionChangeData src)
    {
        changes_ = new Map<sbyte, MissionRecord>(0);
        Map<sbyte, MissionRecord>.Enumerator __pos_16 = src.changes_.GetEnumerator();
        while(__pos_16.MoveNext())
        {
            MissionRecord __value_16;
            __value_16 = new MissionRecord();
            __value_16.Clone(__pos_16.Current.Value);
            changes_[__pos_16.Current.Key] = __value_16;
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
                        // A new map replaces the old one only when field 1 arrives as a Map; each
                        // value is a MissionRecord read right after its Byte key.
                        changes_ = new Map<sbyte, MissionRecord>(0);
                        TMap _map_17 = iprot.ReadMapBegin();
                        changes_.Reset(_map_17.Count);
                        for(int _i_17 = 0; _i_17 < _map_17.Count; _i_17++)
                        {
                            sbyte _key_17;
                            MissionRecord _val_17;
                            _key_17 = iprot.ReadByte();
                            _val_17 = new MissionRecord();
                            _val_17.Read(iprot);
                            changes_[_key_17] = _val_17;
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
    /// The only field is written when non-null; with changes_ null the struct holds just the stop
    /// marker, and a reader keeps its own map.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AutoMissionChangeData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (changes_ != null) {
            field.Name = "changes_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // Header (Byte, Struct, Count); each entry is a byte key followed by the record's full
            // nested struct.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, changes_.Count));
            Map<sbyte, MissionRecord>.Enumerator __pos_18 = changes_.GetEnumerator();
            while(__pos_18.MoveNext())
            {
                oprot.WriteByte(__pos_18.Current.Key);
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
/// A kind of data that changed on the server (DirtyBroadCastFlag).
/// </summary>
public class DirtyFlagUpdate : TBase
{
    /// <summary>
    /// Field 1, a single 16-bit code that is always written.
    /// </summary>
    public short dirty_flag_type_ = 0;

    public DirtyFlagUpdate()
    {
    }

    public DirtyFlagUpdate(DirtyFlagUpdate src)
    {
        Clone(src);
    }

    /// <summary>
    /// Value copy of the one short.
    /// </summary>
    public void Clone(DirtyFlagUpdate src)
    {
        dirty_flag_type_ = src.dirty_flag_type_;
    }

    /// <summary>
    /// Reads the single I16 field; with any other header type or a missing field, dirty_flag_type_
    /// keeps its current value, 0 on a new instance.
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
                        dirty_flag_type_ = iprot.ReadI16();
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
    /// Always emits field 1 as I16 followed by stop, so the message is never empty on the wire.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DirtyFlagUpdate");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "dirty_flag_type_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(dirty_flag_type_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A text told to every player.
/// </summary>
public class BroadCastMessageData : TBase
{
    /// <summary>
    /// Field 1. It starts as the empty string, so Write sends it unless it has been set to null.
    /// </summary>
    public string msg_ = "";

    public BroadCastMessageData()
    {
    }

    public BroadCastMessageData(BroadCastMessageData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Strings are immutable, so sharing the reference with src gives an independent copy.
    /// </summary>
    public void Clone(BroadCastMessageData src)
    {
        msg_ = src.msg_;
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
                    // A String header is required; ReadString decodes the text, and a mismatched
                    // type leaves msg_ unchanged.
                    if (field.Type == TType.String) {
                        msg_ = iprot.ReadString();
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
    /// msg_ is the only field and a reference type; when it is null only the stop marker goes out,
    /// and a reader keeps its own msg_.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("BroadCastMessageData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (msg_ != null) {
            field.Name = "msg_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(msg_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The shop's shelves as they are now, by shelf id, and the server's time of them.
/// </summary>
public class ShopInfoData : TBase
{
    /// <summary>
    /// Field 1: sbyte keys to nested shelf records, a map of Byte to Struct.
    /// </summary>
    public Map<sbyte, ShopShelfData> commodity_map_ = new Map<sbyte, ShopShelfData>(0);
    /// <summary>
    /// Field 2, a 64-bit value always written.
    /// </summary>
    public long update_time_ = 0L;

    public ShopInfoData()
    {
    }

    public ShopInfoData(ShopInfoData src)
    {
        Clone(src);
    }

    /// <summary>
    /// New map with a cloned ShopShelfData per key, then update_time_ by value; src.commodity_map_
    /// must be non-null.
    /// </summary>
    public void Clone(ShopInfoData src)
    {
        commodity_map_ = new Map<sbyte, ShopShelfData>(0);
        Map<sbyte, ShopShelfData>.Enumerator __pos_19 = src.commodity_map_.GetEnumerator();
        while(__pos_19.MoveNext())
        {
            ShopShelfData __value_19;
            __value_19 = new ShopShelfData();
            __value_19.Clone(__pos_19.Current.Value);
            commodity_map_[__pos_19.Current.Key] = __value_19;
        }
        update_time_ = src.update_time_;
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
                        // A new map replaces the old one only when field 1 arrives as a Map; each
                        // shelf is read in full before the next key.
                        commodity_map_ = new Map<sbyte, ShopShelfData>(0);
                        TMap _map_20 = iprot.ReadMapBegin();
                        commodity_map_.Reset(_map_20.Count);
                        for(int _i_20 = 0; _i_20 < _map_20.Count; _i_20++)
                        {
                            sbyte _key_20;
                            ShopShelfData _val_20;
                            _key_20 = iprot.ReadByte();
                            _val_20 = new ShopShelfData();
                            _val_20.Read(iprot);
                            commodity_map_[_key_20] = _val_20;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        // update_time_ is independent of field 1, so a stream that carries only
                        // the time leaves the shelves as they were.
                        update_time_ = iprot.ReadI64();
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
    /// The shelves go out when non-null and update_time_ always; every shelf value must be non-null
    /// because its Write is called directly.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ShopInfoData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (commodity_map_ != null) {
            field.Name = "commodity_map_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, commodity_map_.Count));
            Map<sbyte, ShopShelfData>.Enumerator __pos_21 = commodity_map_.GetEnumerator();
            while(__pos_21.MoveNext())
            {
                oprot.WriteByte(__pos_21.Current.Key);
                __pos_21.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "update_time_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(update_time_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Purchases under a limit that changed, by goods class id.
/// </summary>
public class PurchaseTrackChanges : TBase
{
    /// <summary>
    /// Field 1: 32-bit keys to nested limit records, a map of I32 to Struct.
    /// </summary>
    public Map<int, PurchaseLimitData> changes_ = new Map<int, PurchaseLimitData>(0);

    public PurchaseTrackChanges()
    {
    }

    public PurchaseTrackChanges(PurchaseTrackChanges src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy with a new PurchaseLimitData per key; src.changes_ must be non-null.
    /// </summary>
    public void Clone(PurchaseTrackChanges src)
    {
        changes_ = new Map<int, PurchaseLimitData>(0);
        Map<int, PurchaseLimitData>.Enumerator __pos_22 = src.changes_.GetEnumerator();
        while(__pos_22.MoveNext())
        {
            PurchaseLimitData __value_22;
            __value_22 = new PurchaseLimitData();
            __value_22.Clone(__pos_22.Current.Value);
            changes_[__pos_22.Current.Key] = __value_22;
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
                        // Replaced only when field 1 arrives as a Map; each value is read after
                        // its I32 key.
                        changes_ = new Map<int, PurchaseLimitData>(0);
                        TMap _map_23 = iprot.ReadMapBegin();
                        changes_.Reset(_map_23.Count);
                        for(int _i_23 = 0; _i_23 < _map_23.Count; _i_23++)
                        {
                            int _key_23;
                            PurchaseLimitData _val_23;
                            _key_23 = iprot.ReadI32();
                            _val_23 = new PurchaseLimitData();
                            _val_23.Read(iprot);
                            changes_[_key_23] = _val_23;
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
    /// Writes the map when non-null, as header (I32, Struct, Count) and then key/struct pairs; no
    /// value may be null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PurchaseTrackChanges");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (changes_ != null) {
            field.Name = "changes_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, changes_.Count));
            Map<int, PurchaseLimitData>.Enumerator __pos_24 = changes_.GetEnumerator();
            while(__pos_24.MoveNext())
            {
                oprot.WriteI32(__pos_24.Current.Key);
                __pos_24.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A ranking (its kind, as the request named it), the server's time of it and its rows.
/// </summary>
public class RankListData : TBase
{
    /// <summary>
    /// Field 1, a 16-bit code always written.
    /// </summary>
    public short rank_type_ = 0;
    /// <summary>
    /// Field 2, always written as I64.
    /// </summary>
    public long update_time_ = 0L;
    /// <summary>
    /// Field 3, an ordered list of nested rows; List keeps its order, so the row written at
    /// position i is read back at position i.
    /// </summary>
    public List<RankInfo> rank_list_ = new List<RankInfo>();

    public RankListData()
    {
    }

    public RankListData(RankListData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the two scalars, then rebuilds the list with a cloned RankInfo per row in the same
    /// order; src.rank_list_ must be non-null.
    /// </summary>
    public void Clone(RankListData src)
    {
        rank_type_ = src.rank_type_;
        update_time_ = src.update_time_;
        rank_list_ = new List<RankInfo>();
        for(int __idx_25 = 0; __idx_25 < src.rank_list_.Count; __idx_25++)
        {
            RankInfo __elem_25;
            __elem_25 = new RankInfo();
            __elem_25.Clone(src.rank_list_[__idx_25]);
            rank_list_.Add(__elem_25);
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
                    if (field.Type == TType.I16) {
                        rank_type_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        update_time_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.List) {
                        // A new list replaces the old one when field 3 arrives as a List; rows are
                        // appended in stream order, as many as the list header counts.
                        rank_list_ = new List<RankInfo>();
                        TList _list_26 = iprot.ReadListBegin();
                        for(int _i_26 = 0; _i_26 < _list_26.Count; _i_26++)
                        {
                            RankInfo _elem_26;
                            _elem_26 = new RankInfo();
                            _elem_26.Read(iprot);
                            rank_list_.Add(_elem_26);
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
    /// Scalars first, then the list only when non-null; each row's Write is called directly, so no
    /// row may be null. Three rows give a header (Struct, 3) and three nested structs.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RankListData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "rank_type_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(rank_type_);
        oprot.WriteFieldEnd();
        field.Name = "update_time_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(update_time_);
        oprot.WriteFieldEnd();
        if (rank_list_ != null) {
            field.Name = "rank_list_";
            field.Type = TType.List;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, rank_list_.Count));
            for(int __idx_27 = 0; __idx_27 < rank_list_.Count; __idx_27++)
            {
                rank_list_[__idx_27].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The servants of a ranked player, by guid.
/// </summary>
public class RankServantData : TBase
{
    /// <summary>
    /// Field 1: 64-bit keys to nested servant records, a map of I64 to Struct.
    /// </summary>
    public Map<long, ServantItemData> servants_ = new Map<long, ServantItemData>(0);

    public RankServantData()
    {
    }

    public RankServantData(RankServantData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy with a new ServantItemData per key; src.servants_ must be non-null.
    /// </summary>
    public void Clone(RankServantData src)
    {
        servants_ = new Map<long, ServantItemData>(0);
        Map<long, ServantItemData>.Enumerator __pos_28 = src.servants_.GetEnumerator();
        while(__pos_28.MoveNext())
        {
            ServantItemData __value_28;
            __value_28 = new ServantItemData();
            __value_28.Clone(__pos_28.Current.Value);
            servants_[__pos_28.Current.Key] = __value_28;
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
                        // Replaced only when field 1 arrives as a Map; each record is read in full
                        // right after its I64 key.
                        servants_ = new Map<long, ServantItemData>(0);
                        TMap _map_29 = iprot.ReadMapBegin();
                        servants_.Reset(_map_29.Count);
                        for(int _i_29 = 0; _i_29 < _map_29.Count; _i_29++)
                        {
                            long _key_29;
                            ServantItemData _val_29;
                            _key_29 = iprot.ReadI64();
                            _val_29 = new ServantItemData();
                            _val_29.Read(iprot);
                            servants_[_key_29] = _val_29;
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
    /// Writes the map when non-null; an empty map sends count 0, which empties the reader's map,
    /// while null sends only the stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RankServantData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (servants_ != null) {
            field.Name = "servants_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, servants_.Count));
            Map<long, ServantItemData>.Enumerator __pos_30 = servants_.GetEnumerator();
            while(__pos_30.MoveNext())
            {
                oprot.WriteI64(__pos_30.Current.Key);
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
/// The player's recharge cards and recharge counts as they are now.
/// </summary>
public class RechargeDataUpdate : TBase
{
    /// <summary>
    /// Field 1: 16-bit keys to nested card records, a map of I16 to Struct.
    /// </summary>
    public Map<short, RechargeCardData> recharge_card_data_ = new Map<short, RechargeCardData>(0);
    /// <summary>
    /// Field 2: 16-bit keys to 16-bit values, a map of I16 to I16.
    /// </summary>
    public Map<short, short> recharge_time_ = new Map<short, short>(0);

    public RechargeDataUpdate()
    {
    }

    public RechargeDataUpdate(RechargeDataUpdate src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds both maps: cards are cloned one by one, and the short pairs are copied by value.
    /// Both source maps must be non-null.
    /// </summary>
    public void Clone(RechargeDataUpdate src)
    {
        recharge_card_data_ = new Map<short, RechargeCardData>(0);
        Map<short, RechargeCardData>.Enumerator __pos_31 = src.recharge_card_data_.GetEnumerator();
        while(__pos_31.MoveNext())
        {
            RechargeCardData __value_31;
            __value_31 = new RechargeCardData();
            __value_31.Clone(__pos_31.Current.Value);
            recharge_card_data_[__pos_31.Current.Key] = __value_31;
        }
        recharge_time_ = new Map<short, short>(0);
        Map<short, short>.Enumerator __pos_32 = src.recharge_time_.GetEnumerator();
        while(__pos_32.MoveNext())
        {
            short __value_32;
            __value_32 = __pos_32.Current.Value;
            recharge_time_[__pos_32.Current.Key] = __value_32;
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
                        // The card map is replaced only when field 1 arrives as a Map; each card
                        // is a new RechargeCardData read after its I16 key.
                        recharge_card_data_ = new Map<short, RechargeCardData>(0);
                        TMap _map_33 = iprot.ReadMapBegin();
                        recharge_card_data_.Reset(_map_33.Count);
                        for(int _i_33 = 0; _i_33 < _map_33.Count; _i_33++)
                        {
                            short _key_33;
                            RechargeCardData _val_33;
                            _key_33 = iprot.ReadI16();
                            _val_33 = new RechargeCardData();
                            _val_33.Read(iprot);
                            recharge_card_data_[_key_33] = _val_33;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // Field 2 is handled on its own, so a stream carrying only the cards
                        // leaves recharge_time_ as it was.
                        recharge_time_ = new Map<short, short>(0);
                        TMap _map_34 = iprot.ReadMapBegin();
                        recharge_time_.Reset(_map_34.Count);
                        for(int _i_34 = 0; _i_34 < _map_34.Count; _i_34++)
                        {
                            short _key_34;
                            short _val_34;
                            _key_34 = iprot.ReadI16();
                            _val_34 = iprot.ReadI16();
                            recharge_time_[_key_34] = _val_34;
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
    /// Writes the cards then the counts, each only when non-null; no card value may be null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RechargeDataUpdate");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (recharge_card_data_ != null) {
            field.Name = "recharge_card_data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, recharge_card_data_.Count));
            Map<short, RechargeCardData>.Enumerator __pos_35 = recharge_card_data_.GetEnumerator();
            while(__pos_35.MoveNext())
            {
                oprot.WriteI16(__pos_35.Current.Key);
                __pos_35.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (recharge_time_ != null) {
            field.Name = "recharge_time_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // Header (I16, I16, Count): a map {1: 2} gives count 1, key 1, value 2.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, recharge_time_.Count));
            Map<short, short>.Enumerator __pos_36 = recharge_time_.GetEnumerator();
            while(__pos_36.MoveNext())
            {
                oprot.WriteI16(__pos_36.Current.Key);
                oprot.WriteI16(__pos_36.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The player's hegemony data as it is now.
/// </summary>
public class HegemonyDataChange : TBase
{
    /// <summary>
    /// Field 1, a nested struct filled in place by Read and Clone.
    /// </summary>
    public HegemonyData hegemony_data_ = new HegemonyData();

    public HegemonyDataChange()
    {
    }

    public HegemonyDataChange(HegemonyDataChange src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into the existing hegemony_data_, which must be non-null; a new instance meets that
    /// through the initializer.
    /// </summary>
    public void Clone(HegemonyDataChange src)
    {
        hegemony_data_.Clone(src.hegemony_data_);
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
                    if (field.Type == TType.Struct) {
                        // Reads into the current instance only when field 1 arrives as a Struct;
                        // any other type is skipped.
                        hegemony_data_.Read(iprot);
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
    /// Emits field 1 only when hegemony_data_ is non-null; otherwise just the stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyDataChange");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (hegemony_data_ != null) {
            field.Name = "hegemony_data_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            hegemony_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A chat message told to the player.
/// </summary>
public class ChatMessageData : TBase
{
    /// <summary>
    /// Field 1, a nested struct filled in place.
    /// </summary>
    public ChatInfo chat_info_ = new ChatInfo();

    public ChatMessageData()
    {
    }

    public ChatMessageData(ChatMessageData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into the existing chat_info_; it must be non-null.
    /// </summary>
    public void Clone(ChatMessageData src)
    {
        chat_info_.Clone(src.chat_info_);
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
                    // The nested Read runs only for a Struct header and consumes everything
                    // through the nested stop marker.
                    if (field.Type == TType.Struct) {
                        chat_info_.Read(iprot);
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
    /// Writes field 1 when chat_info_ is non-null, then stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ChatMessageData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (chat_info_ != null) {
            field.Name = "chat_info_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            chat_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The defender of a hegemony attack, the NPCs of its scene and where the attacker starts.
/// </summary>
public class HegemonyEnterSceneData : TBase
{
    /// <summary>
    /// Field 1, a nested struct filled in place.
    /// </summary>
    public HegemonyFullData hegemony_data_ = new HegemonyFullData();
    /// <summary>
    /// Field 2, a nested struct filled in place.
    /// </summary>
    public SceneNpcSpawnBatch npcs_ = new SceneNpcSpawnBatch();
    /// <summary>
    /// Field 3, a single byte always written.
    /// </summary>
    public sbyte gen_pos_ = 0;

    public HegemonyEnterSceneData()
    {
    }

    public HegemonyEnterSceneData(HegemonyEnterSceneData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both nested structs are copied in place and must be non-null; gen_pos_ is copied by value.
    /// </summary>
    public void Clone(HegemonyEnterSceneData src)
    {
        hegemony_data_.Clone(src.hegemony_data_);
        npcs_.Clone(src.npcs_);
        gen_pos_ = src.gen_pos_;
    }

    /// <summary>
    /// Each of the three IDs is matched by its own header type, so the fields may arrive in any
    /// order and any may be missing, leaving that field as it was.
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
                    if (field.Type == TType.Struct) {
                        hegemony_data_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Struct) {
                        npcs_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Byte) {
                        // gen_pos_ is taken only with a Byte header; otherwise it keeps its
                        // current value, 0 on a new instance.
                        gen_pos_ = iprot.ReadByte();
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
    /// The two structs go out when non-null, then gen_pos_ always, then stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyEnterSceneData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (hegemony_data_ != null) {
            field.Name = "hegemony_data_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            hegemony_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (npcs_ != null) {
            field.Name = "npcs_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            npcs_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "gen_pos_";
        field.Type = TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(gen_pos_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The notices, by id.
/// </summary>
public class NoticeDataList : TBase
{
    /// <summary>
    /// Field 1: 32-bit keys to nested notice records, a map of I32 to Struct.
    /// </summary>
    public Map<int, NoticeInfo> notice_map_ = new Map<int, NoticeInfo>(0);

    public NoticeDataList()
    {
    }

    public NoticeDataList(NoticeDataList src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy with a new NoticeInfo per key; src.notice_map_ must be non-null.
    /// </summary>
    public void Clone(NoticeDataList src)
    {
        notice_map_ = new Map<int, NoticeInfo>(0);
        Map<int, NoticeInfo>.Enumerator __pos_37 = src.notice_map_.GetEnumerator();
        while(__pos_37.MoveNext())
        {
            NoticeInfo __value_37;
            __value_37 = new NoticeInfo();
            __value_37.Clone(__pos_37.Current.Value);
            notice_map_[__pos_37.Current.Key] = __value_37;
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
                        // Replaced only when field 1 arrives as a Map; each notice is read after
                        // its I32 key.
                        notice_map_ = new Map<int, NoticeInfo>(0);
                        TMap _map_38 = iprot.ReadMapBegin();
                        notice_map_.Reset(_map_38.Count);
                        for(int _i_38 = 0; _i_38 < _map_38.Count; _i_38++)
                        {
                            int _key_38;
                            NoticeInfo _val_38;
                            _key_38 = iprot.ReadI32();
                            _val_38 = new NoticeInfo();
                            _val_38.Read(iprot);
                            notice_map_[_key_38] = _val_38;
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
    /// Writes the map when non-null; no notice value may be null, since its Write is called
    /// directly.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("NoticeDataList");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (notice_map_ != null) {
            field.Name = "notice_map_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, notice_map_.Count));
            Map<int, NoticeInfo>.Enumerator __pos_39 = notice_map_.GetEnumerator();
            while(__pos_39.MoveNext())
            {
                oprot.WriteI32(__pos_39.Current.Key);
                __pos_39.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The opponent a hegemony match found.
/// </summary>
public class HegemonyConfirmMatchData : TBase
{
    /// <summary>
    /// Field 1, a nested struct filled in place.
    /// </summary>
    public HegemonyFullData hegemony_data_ = new HegemonyFullData();

    public HegemonyConfirmMatchData()
    {
    }

    public HegemonyConfirmMatchData(HegemonyConfirmMatchData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into the existing hegemony_data_, which must be non-null.
    /// </summary>
    public void Clone(HegemonyConfirmMatchData src)
    {
        hegemony_data_.Clone(src.hegemony_data_);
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
                    // Reads into the current instance only for a Struct header.
                    if (field.Type == TType.Struct) {
                        hegemony_data_.Read(iprot);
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
    /// Emits field 1 when hegemony_data_ is non-null, then stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyConfirmMatchData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (hegemony_data_ != null) {
            field.Name = "hegemony_data_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            hegemony_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A system message by its id in the message table, and the strings it is filled with.
/// </summary>
public class ConstSystemMsgData : TBase
{
    /// <summary>
    /// Field 1, a 32-bit id that is always written.
    /// </summary>
    public int msg_id_ = 0;
    /// <summary>
    /// Field 2, a list of strings whose order is kept across Write and Read.
    /// </summary>
    public List<string> extra_str_ = new List<string>();

    public ConstSystemMsgData()
    {
    }

    public ConstSystemMsgData(ConstSystemMsgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the id and builds a new list holding the same string references; strings are
    /// immutable, so the copy is independent. src.extra_str_ must be non-null.
    /// </summary>
    public void Clone(ConstSystemMsgData src)
    {
        msg_id_ = src.msg_id_;
        extra_str_ = new List<string>();
        for(int __idx_40 = 0; __idx_40 < src.extra_str_.Count; __idx_40++)
        {
            string __elem_40;
            __elem_40 = src.extra_str_[__idx_40];
            extra_str_.Add(__elem_40);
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
                        msg_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        // A new list replaces the old one when field 2 arrives as a List; the
                        // strings are appended in stream order.
                        extra_str_ = new List<string>();
                        TList _list_41 = iprot.ReadListBegin();
                        for(int _i_41 = 0; _i_41 < _list_41.Count; _i_41++)
                        {
                            string _elem_41;
                            _elem_41 = iprot.ReadString();
                            extra_str_.Add(_elem_41);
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
    /// For id 7 with strings a and b the stream holds field 1 (I32) 7, field 2 with list header
    /// (String, 2), then a and b, then stop; with extra_str_ null, field 2 is left out.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ConstSystemMsgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "msg_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(msg_id_);
        oprot.WriteFieldEnd();
        if (extra_str_ != null) {
            field.Name = "extra_str_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.String, extra_str_.Count));
            for(int __idx_42 = 0; __idx_42 < extra_str_.Count; __idx_42++)
            {
                oprot.WriteString(extra_str_[__idx_42]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The player's hegemony data after it was attacked.
/// </summary>
public class HegemonyDataSyncData : TBase
{
    /// <summary>
    /// Field 1, a nested struct filled in place.
    /// </summary>
    public HegemonyData hegemony_data_ = new HegemonyData();

    public HegemonyDataSyncData()
    {
    }

    public HegemonyDataSyncData(HegemonyDataSyncData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into the existing hegemony_data_, which must be non-null.
    /// </summary>
    public void Clone(HegemonyDataSyncData src)
    {
        hegemony_data_.Clone(src.hegemony_data_);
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
                    if (field.Type == TType.Struct) {
                        // Reads into the current instance only for a Struct header; any other type
                        // is skipped.
                        hegemony_data_.Read(iprot);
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
    /// Emits field 1 when hegemony_data_ is non-null, then stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyDataSyncData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (hegemony_data_ != null) {
            field.Name = "hegemony_data_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            hegemony_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The answer to an employ: its result code and the servants drawn.
/// </summary>
public class ServantEmployRspData : TBase
{
    /// <summary>
    /// Field 1, a 32-bit code that is always written.
    /// </summary>
    public int ret_code_ = 0;
    /// <summary>
    /// Field 2, a list of ServantEmployOutData records, kept in order on the wire.
    /// </summary>
    public List<ServantEmployOutData> classids_ = new List<ServantEmployOutData>();

    public ServantEmployRspData()
    {
    }

    public ServantEmployRspData(ServantEmployRspData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the code, then rebuilds the list with a cloned record per element in the same order;
    /// src.classids_ must be non-null.
    /// </summary>
    public void Clone(ServantEmployRspData src)
    {
        ret_code_ = src.ret_code_;
        classids_ = new List<ServantEmployOutData>();
        for(int __idx_43 = 0; __idx_43 < src.classids_.Count; __idx_43++)
        {
            ServantEmployOutData __elem_43;
            __elem_43 = new ServantEmployOutData();
            __elem_43.Clone(src.classids_[__idx_43]);
            classids_.Add(__elem_43);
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
                        ret_code_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        // A new list replaces the old one when field 2 arrives as a List; each
                        // element is a new ServantEmployOutData read through its own Read.
                        classids_ = new List<ServantEmployOutData>();
                        TList _list_44 = iprot.ReadListBegin();
                        for(int _i_44 = 0; _i_44 < _list_44.Count; _i_44++)
                        {
                            ServantEmployOutData _elem_44;
                            _elem_44 = new ServantEmployOutData();
                            _elem_44.Read(iprot);
                            classids_.Add(_elem_44);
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
    /// With two draws the stream holds field 1 (I32), field 2 with list header (Struct, 2), two
    /// nested structs of two I16 fields each, then stop. No element may be null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantEmployRspData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ret_code_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ret_code_);
        oprot.WriteFieldEnd();
        if (classids_ != null) {
            field.Name = "classids_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, classids_.Count));
            for(int __idx_45 = 0; __idx_45 < classids_.Count; __idx_45++)
            {
                classids_[__idx_45].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The mystery shop's goods as they are now, and their time when is_update_time_ is 1 or more.
/// </summary>
public class SecretCommodityInfo : TBase
{
    /// <summary>
    /// Field 1, a list of nested goods records, kept in order.
    /// </summary>
    public List<SecretGoodsData> commodity_data_ = new List<SecretGoodsData>();
    /// <summary>
    /// Field 2, a byte; Write sends update_time_ whatever this holds, and nothing in this class
    /// reads it.
    /// </summary>
    public sbyte is_update_time_ = 0;
    /// <summary>
    /// Field 3, a 64-bit value always written.
    /// </summary>
    public long update_time_ = 0L;

    public SecretCommodityInfo()
    {
    }

    public SecretCommodityInfo(SecretCommodityInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Rebuilds the list with a cloned SecretGoodsData per element, then copies both scalars;
    /// src.commodity_data_ must be non-null.
    /// </summary>
    public void Clone(SecretCommodityInfo src)
    {
        commodity_data_ = new List<SecretGoodsData>();
        for(int __idx_46 = 0; __idx_46 < src.commodity_data_.Count; __idx_46++)
        {
            SecretGoodsData __elem_46;
            __elem_46 = new SecretGoodsData();
            __elem_46.Clone(src.commodity_data_[__idx_46]);
            commodity_data_.Add(__elem_46);
        }
        is_update_time_ = src.is_update_time_;
        update_time_ = src.update_time_;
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
                        // A new list replaces the old one when field 1 arrives as a List; goods
                        // are appended in stream order.
                        commodity_data_ = new List<SecretGoodsData>();
                        TList _list_47 = iprot.ReadListBegin();
                        for(int _i_47 = 0; _i_47 < _list_47.Count; _i_47++)
                        {
                            SecretGoodsData _elem_47;
                            _elem_47 = new SecretGoodsData();
                            _elem_47.Read(iprot);
                            commodity_data_.Add(_elem_47);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Byte) {
                        // The flag and the time are read independently, so either can arrive
                        // without the other.
                        is_update_time_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I64) {
                        update_time_ = iprot.ReadI64();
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
    /// The list goes out when non-null, then both scalars always; no list element may be null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SecretCommodityInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (commodity_data_ != null) {
            field.Name = "commodity_data_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, commodity_data_.Count));
            for(int __idx_48 = 0; __idx_48 < commodity_data_.Count; __idx_48++)
            {
                commodity_data_[__idx_48].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "is_update_time_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(is_update_time_);
        oprot.WriteFieldEnd();
        field.Name = "update_time_";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(update_time_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The equipment of the double split.
/// </summary>
public class DoubleSplitInfo : TBase
{
    /// <summary>
    /// Field 1, a nested struct filled in place.
    /// </summary>
    public SplitItemData double_split_data_ = new SplitItemData();

    public DoubleSplitInfo()
    {
    }

    public DoubleSplitInfo(DoubleSplitInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into the existing double_split_data_, which must be non-null.
    /// </summary>
    public void Clone(DoubleSplitInfo src)
    {
        double_split_data_.Clone(src.double_split_data_);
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
                    if (field.Type == TType.Struct) {
                        // Reads into the current instance only for a Struct header.
                        double_split_data_.Read(iprot);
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
    /// Emits field 1 when double_split_data_ is non-null, then stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DoubleSplitInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (double_split_data_ != null) {
            field.Name = "double_split_data_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            double_split_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A reward of an accumulated recharge's tier: the item and its count.
/// </summary>
public class AccumRechargeRewardData : TBase
{
    /// <summary>
    /// Field 1, a 32-bit id.
    /// </summary>
    public int id_ = 0;
    /// <summary>
    /// Field 2, a 32-bit count.
    /// </summary>
    public int count_ = 0;

    public AccumRechargeRewardData()
    {
    }

    public AccumRechargeRewardData(AccumRechargeRewardData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Value copy of both ints.
    /// </summary>
    public void Clone(AccumRechargeRewardData src)
    {
        id_ = src.id_;
        count_ = src.count_;
    }

    /// <summary>
    /// Each field needs an I32 header; one that is missing or mistyped keeps its current value.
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
                    if (field.Type == TType.I32) {
                        count_ = iprot.ReadI32();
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
    /// Both ints are always written, e.g. id 101 and count 5 become field 1 (I32) 101, field 2
    /// (I32) 5, stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AccumRechargeRewardData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(id_);
        oprot.WriteFieldEnd();
        field.Name = "count_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(count_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A tier of an accumulated recharge: the money it needs and its rewards.
/// </summary>
public class AccumRechargeTierData : TBase
{
    /// <summary>
    /// Field 1, a 64-bit amount always written.
    /// </summary>
    public long money_ = 0L;
    /// <summary>
    /// Field 2, the rewards of this tier, kept in order.
    /// </summary>
    public List<AccumRechargeRewardData> reward_data_ = new List<AccumRechargeRewardData>();

    public AccumRechargeTierData()
    {
    }

    public AccumRechargeTierData(AccumRechargeTierData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the amount, then clones each reward into a new list, so the copy shares no reward
    /// object with src; src.reward_data_ must be non-null.
    /// </summary>
    public void Clone(AccumRechargeTierData src)
    {
        money_ = src.money_;
        reward_data_ = new List<AccumRechargeRewardData>();
        for(int __idx_49 = 0; __idx_49 < src.reward_data_.Count; __idx_49++)
        {
            AccumRechargeRewardData __elem_49;
            __elem_49 = new AccumRechargeRewardData();
            __elem_49.Clone(src.reward_data_[__idx_49]);
            reward_data_.Add(__elem_49);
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
                    if (field.Type == TType.I64) {
                        money_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        // A new reward list replaces the old one when field 2 arrives as a List;
                        // each reward is read through AccumRechargeRewardData.Read.
                        reward_data_ = new List<AccumRechargeRewardData>();
                        TList _list_50 = iprot.ReadListBegin();
                        for(int _i_50 = 0; _i_50 < _list_50.Count; _i_50++)
                        {
                            AccumRechargeRewardData _elem_50;
                            _elem_50 = new AccumRechargeRewardData();
                            _elem_50.Read(iprot);
                            reward_data_.Add(_elem_50);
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
    /// The amount always goes out; the rewards only when non-null, and no reward may be null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AccumRechargeTierData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "money_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(money_);
        oprot.WriteFieldEnd();
        if (reward_data_ != null) {
            field.Name = "reward_data_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, reward_data_.Count));
            for(int __idx_51 = 0; __idx_51 < reward_data_.Count; __idx_51++)
            {
                reward_data_[__idx_51].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// An accumulated recharge business (a value of MsgUpdateBusinessGC's data): its tiers.
/// </summary>
public class AccumRechargeData : TBase
{
    /// <summary>
    /// Field 1, the tiers in order.
    /// </summary>
    public List<AccumRechargeTierData> accum_recharge_data_ = new List<AccumRechargeTierData>();

    public AccumRechargeData()
    {
    }

    public AccumRechargeData(AccumRechargeData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Three levels deep: each tier is cloned, and each tier's Clone clones its own rewards, so
    /// nothing is shared with src. src.accum_recharge_data_ must be non-null.
    /// </summary>
    public void Clone(AccumRechargeData src)
    {
        accum_recharge_data_ = new List<AccumRechargeTierData>();
        for(int __idx_52 = 0; __idx_52 < src.accum_recharge_data_.Count; __idx_52++)
        {
            AccumRechargeTierData __elem_52;
            __elem_52 = new AccumRechargeTierData();
            __elem_52.Clone(src.accum_recharge_data_[__idx_52]);
            accum_recharge_data_.Add(__elem_52);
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
                        // A new tier list replaces the old one when field 1 arrives as a List;
                        // each tier's Read in turn reads its reward list.
                        accum_recharge_data_ = new List<AccumRechargeTierData>();
                        TList _list_53 = iprot.ReadListBegin();
                        for(int _i_53 = 0; _i_53 < _list_53.Count; _i_53++)
                        {
                            AccumRechargeTierData _elem_53;
                            _elem_53 = new AccumRechargeTierData();
                            _elem_53.Read(iprot);
                            accum_recharge_data_.Add(_elem_53);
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
    /// One tier with two rewards nests as list header (Struct, 1), the tier's I64 field 1, its
    /// field 2 with list header (Struct, 2) and two reward structs, the tier's stop, then this
    /// struct's stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("AccumRechargeData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (accum_recharge_data_ != null) {
            field.Name = "accum_recharge_data_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, accum_recharge_data_.Count));
            for(int __idx_54 = 0; __idx_54 < accum_recharge_data_.Count; __idx_54++)
            {
                accum_recharge_data_[__idx_54].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
