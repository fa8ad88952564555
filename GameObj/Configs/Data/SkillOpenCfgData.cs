/*
 * Holds the skill operation opening table and moves it to and from a Thrift protocol. SkillOpenCfg
 * keeps a map from a signed byte key to SkillOpenCfgData entries. Its Read creates one entry per
 * map slot and hands the protocol to that entry's Read; its Write walks the map and has each entry
 * write itself in the same key-then-struct order. Clone makes a deep copy: the map is rebuilt and
 * each entry is copied field by field, so the copy shares no entry objects with its source.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// The opening of a skill operation: its op type and the scene its training plays in.
/// </summary>
public class SkillOpenCfgData : TBase
{
    /// <summary>
    /// A signed byte, so only -128 to 127 fit; train_scene_no_ below is a full 32-bit value.
    /// </summary>
    public sbyte op_type_ = 0;
    public int train_scene_no_ = 0;

    public SkillOpenCfgData()
    {
    }

    /// <summary>
    /// Delegates to Clone, so src must be non-null or reading its fields throws a
    /// NullReferenceException.
    /// </summary>
    public SkillOpenCfgData(SkillOpenCfgData src)
    {
        Clone(src);
    }

    public void Clone(SkillOpenCfgData src)
    {
        op_type_ = src.op_type_;
        train_scene_no_ = src.train_scene_no_;
    }

    /// <summary>
    /// Loops until the Stop marker and matches on both field ID and wire type. For example, ID 2
    /// arriving as I32 sets train_scene_no_. ID 2 arriving as any other type, or an unknown ID such
    /// as 9, is skipped whole so the stream stays aligned, and the field keeps its current value (0
    /// on a new object).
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
                        op_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        train_scene_no_ = iprot.ReadI32();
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
    /// Neither field can be null, so both are always written. With op_type_ 3 and train_scene_no_
    /// 1001 the output is field 1 (Byte 3), then field 2 (I32 1001), then the Stop marker that ends
    /// the reader's loop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillOpenCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "op_type_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(op_type_);
        oprot.WriteFieldEnd();
        field.Name = "train_scene_no_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(train_scene_no_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The skill operation openings by op type.
/// </summary>
public class SkillOpenCfg : TBase
{
    /// <summary>
    /// Keyed by the same signed byte type as op_type_, but nothing here checks that a key equals
    /// its entry's op_type_.
    /// </summary>
    public Map<sbyte, SkillOpenCfgData> datas_ = new Map<sbyte, SkillOpenCfgData>(0);

    public SkillOpenCfg()
    {
    }

    public SkillOpenCfg(SkillOpenCfg src)
    {
        Clone(src);
    }

    public void Clone(SkillOpenCfg src)
    {
        // Assigns a new map rather than clearing the current one, so entries already in this
        // object are dropped and the old map object itself is not modified.
        datas_ = new Map<sbyte, SkillOpenCfgData>(0);
        Map<sbyte, SkillOpenCfgData>.Enumerator __pos_1 = src.datas_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            SkillOpenCfgData __value_1;
            __value_1 = new SkillOpenCfgData();
            __value_1.Clone(__pos_1.Current.Value);
            datas_[__pos_1.Current.Key] = __value_1;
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
                        // A new map is built each time field 1 is read, so entries from an earlier
                        // Read do not survive. ReadMapBegin's Count fixes how many pairs follow: a
                        // Count of 2 reads a byte key, an entry struct, a byte key, then an entry
                        // struct.
                        datas_ = new Map<sbyte, SkillOpenCfgData>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        datas_.Reset(_map_2.Count);
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            sbyte _key_2;
                            SkillOpenCfgData _val_2;
                            _key_2 = iprot.ReadByte();
                            _val_2 = new SkillOpenCfgData();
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

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SkillOpenCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // When the map is null, field 1 is omitted entirely. A reader then keeps its own map,
        // which for a new SkillOpenCfg is the empty one from the initializer.
        if (datas_ != null) {
            field.Name = "datas_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The count in this header must equal the pairs that follow, because the reader loops
            // exactly that many times. Taking it from datas_.Count and then enumerating datas_
            // keeps the two in step.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, datas_.Count));
            Map<sbyte, SkillOpenCfgData>.Enumerator __pos_3 = datas_.GetEnumerator();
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
