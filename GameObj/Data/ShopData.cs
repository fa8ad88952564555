/*
 * Defines three Thrift records for the shop: one goods entry, a shelf that owns a list of goods
 * entries, and the energy and power restore items with their amounts. Each type follows one
 * pattern. Clone copies field by field. Read loops over incoming fields by ID, skipping any
 * unknown ID or wrong wire type. Write emits the fields in ascending ID order and then a stop
 * marker. ShopShelfData hands each list element to CommodityCommonData's own Clone, Read and
 * Write, so that struct's field IDs and types must agree between sender and reader.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A goods of a shop shelf: the item class and count sold, its price, discount (100 none), the VIP level it needs, the purchase limit (and its type) and the sale status.
/// </summary>
public class CommodityCommonData : TBase
{
    /// <summary>
    /// The nine fields travel as wire fields 1 to 9 in declaration order. Each default of 0 is what
    /// a new instance keeps when the stream lacks that field.
    /// </summary>
    public int class_id_ = 0;
    public short count_ = 0;
    public int price_ = 0;
    /// <summary>
    /// A 16-bit value, so at most 32767; per the class summary, 100 means no discount.
    /// </summary>
    public short discount_ = 0;
    /// <summary>
    /// Sent as a signed byte, so only -128 to 127 fit; ShopShelfData carries a field of the same
    /// name and type.
    /// </summary>
    public sbyte shelf_id_ = 0;
    public short min_vip_ = 0;
    public short buy_times_limit_ = 0;
    public sbyte buy_times_limit_type_ = 0;
    public sbyte sale_status_ = 0;

    public CommodityCommonData()
    {
    }

    public CommodityCommonData(CommodityCommonData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all nine fields. Every one is a value type, so the copy shares nothing with src; src
    /// must not be null.
    /// </summary>
    public void Clone(CommodityCommonData src)
    {
        class_id_ = src.class_id_;
        count_ = src.count_;
        price_ = src.price_;
        discount_ = src.discount_;
        shelf_id_ = src.shelf_id_;
        min_vip_ = src.min_vip_;
        buy_times_limit_ = src.buy_times_limit_;
        buy_times_limit_type_ = src.buy_times_limit_type_;
        sale_status_ = src.sale_status_;
    }

    /// <summary>
    /// Fields may arrive in any order, and a repeated ID overwrites the earlier value. Fields
    /// absent from the stream are not reset, so reading into a reused instance keeps their old
    /// values beside the new ones.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // The stop marker that Write emits ends the loop; without it Read would go on
            // consuming the following bytes as fields.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // The wire type is checked before reading. For example, a field 1 sent as I16
                    // is skipped whole, the stream stays aligned, and class_id_ keeps its old
                    // value.
                    if (field.Type == TType.I32) {
                        class_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        count_ = iprot.ReadI16();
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
                    if (field.Type == TType.I16) {
                        discount_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    // The Thrift Byte type is read as an sbyte, which matches the field's declared
                    // type.
                    if (field.Type == TType.Byte) {
                        shelf_id_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I16) {
                        min_vip_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I16) {
                        buy_times_limit_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Byte) {
                        buy_times_limit_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.Byte) {
                        sale_status_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // IDs outside 1 to 9 are skipped, so a stream with extra fields can still be read.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes all nine fields even when they are 0, in ID order 1 to 9. The one TField is reused,
    /// with Name, Type and ID set again before each WriteFieldBegin.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("CommodityCommonData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "count_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(count_);
        oprot.WriteFieldEnd();
        field.Name = "price_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(price_);
        oprot.WriteFieldEnd();
        field.Name = "discount_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(discount_);
        oprot.WriteFieldEnd();
        field.Name = "shelf_id_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(shelf_id_);
        oprot.WriteFieldEnd();
        field.Name = "min_vip_";
        field.Type = TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(min_vip_);
        oprot.WriteFieldEnd();
        field.Name = "buy_times_limit_";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(buy_times_limit_);
        oprot.WriteFieldEnd();
        field.Name = "buy_times_limit_type_";
        field.Type = TType.Byte;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(buy_times_limit_type_);
        oprot.WriteFieldEnd();
        field.Name = "sale_status_";
        field.Type = TType.Byte;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(sale_status_);
        oprot.WriteFieldEnd();
        // Ends the struct so that Read's loop sees Stop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A shop shelf and its goods.
/// </summary>
public class ShopShelfData : TBase
{
    public sbyte shelf_id_ = 0;
    /// <summary>
    /// Starts as an empty list, so a new instance writes an empty field 2 rather than omitting it.
    /// </summary>
    public List<CommodityCommonData> commodity_list_ = new List<CommodityCommonData>();

    public ShopShelfData()
    {
    }

    public ShopShelfData(ShopShelfData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Makes a deep copy: each goods entry is cloned into a new CommodityCommonData, so later edits
    /// to one shelf's entries don't reach the other. The old list is replaced, not appended to.
    /// </summary>
    public void Clone(ShopShelfData src)
    {
        shelf_id_ = src.shelf_id_;
        commodity_list_ = new List<CommodityCommonData>();
        for(int __idx_1 = 0; __idx_1 < src.commodity_list_.Count; __idx_1++)
        {
            CommodityCommonData __elem_1;
            __elem_1 = new CommodityCommonData();
            __elem_1.Clone(src.commodity_list_[__idx_1]);
            commodity_list_.Add(__elem_1);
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
                    if (field.Type == TType.Byte) {
                        shelf_id_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        // A fresh list replaces the old one, so entries from an earlier Read are
                        // dropped. If field 2 is absent, the existing list stays as it is.
                        commodity_list_ = new List<CommodityCommonData>();
                        TList _list_2 = iprot.ReadListBegin();
                        // The loop bound is the count from the list header. Each element is read
                        // as a full struct by CommodityCommonData.Read, which consumes that
                        // element's own stop marker.
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            CommodityCommonData _elem_2;
                            _elem_2 = new CommodityCommonData();
                            _elem_2.Read(iprot);
                            commodity_list_.Add(_elem_2);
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
        TStruct struc = new TStruct("ShopShelfData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "shelf_id_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(shelf_id_);
        oprot.WriteFieldEnd();
        // A null list omits field 2 entirely, and a reader then keeps whatever list its target
        // already holds, for example the empty list a new instance starts with.
        if (commodity_list_ != null) {
            field.Name = "commodity_list_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // The header declares Struct elements and the current count, which the reader uses as
            // its loop bound. The number of element writes that follow must equal that count.
            oprot.WriteListBegin(new TList(TType.Struct, commodity_list_.Count));
            for(int __idx_3 = 0; __idx_3 < commodity_list_.Count; __idx_3++)
            {
                commodity_list_[__idx_3].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The items that restore energy and power (bought through the quick-buy window) and how much each restores.
/// </summary>
public class PowerAndEnergyRestoreData : TBase
{
    /// <summary>
    /// The two class IDs name the restore items. The two restore values are their amounts, carried
    /// as fields 1 to 4 in this order.
    /// </summary>
    public int energy_class_id_ = 0;
    public int power_class_id_ = 0;
    public int energy_restore_val_ = 0;
    public int power_restore_val_ = 0;

    public PowerAndEnergyRestoreData()
    {
    }

    public PowerAndEnergyRestoreData(PowerAndEnergyRestoreData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the four integers; all are value types, so nothing is shared with src.
    /// </summary>
    public void Clone(PowerAndEnergyRestoreData src)
    {
        energy_class_id_ = src.energy_class_id_;
        power_class_id_ = src.power_class_id_;
        energy_restore_val_ = src.energy_restore_val_;
        power_restore_val_ = src.power_restore_val_;
    }

    /// <summary>
    /// Same scheme as the other Read methods: fields 1 to 4 must arrive as I32, and any other type
    /// or ID is skipped, leaving the field's current value.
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
                        energy_class_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        power_class_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        energy_restore_val_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        power_restore_val_ = iprot.ReadI32();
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
    /// Always writes all four fields as I32 in ID order, then the stop marker, so a Read of the
    /// output fills every field.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("PowerAndEnergyRestoreData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "energy_class_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(energy_class_id_);
        oprot.WriteFieldEnd();
        field.Name = "power_class_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(power_class_id_);
        oprot.WriteFieldEnd();
        field.Name = "energy_restore_val_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(energy_restore_val_);
        oprot.WriteFieldEnd();
        field.Name = "power_restore_val_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(power_restore_val_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
