/*
 * Carries one battle's record as a Thrift struct: two lists of per-level bytes, two 16-bit
 * counters and one byte of reward bits. Clone makes a copy with fresh lists, Read fills the fields
 * from any TProtocol, and Write sends them back in ID order 1 to 5. Read matches each field by
 * both ID and wire type, skips the rest, and leaves fields missing from the input as they were.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A battle's record: the stars of each normal and elite level passed, the day's pass counts and the battle pass rewards taken (bits).
/// </summary>
public class MissionRecord : TBase
{
    /// <summary>
    /// Field 1, one sbyte per normal level in list order; Write leaves the field out when the list
    /// is null.
    /// </summary>
    public List<sbyte> level_general_ = new List<sbyte>();
    /// <summary>
    /// Field 2, the same layout for elite levels.
    /// </summary>
    public List<sbyte> level_elite_ = new List<sbyte>();
    /// <summary>
    /// Fields 3 and 4 are I16 on the wire, so each count runs from -32768 to 32767.
    /// </summary>
    public short general_pass_times_ = 0;
    public short elite_pass_times_ = 0;
    /// <summary>
    /// Field 5, a single Thrift Byte, so it holds at most eight bits.
    /// </summary>
    public sbyte battle_pass_reward_ = 0;

    public MissionRecord()
    {
    }

    public MissionRecord(MissionRecord src)
    {
        Clone(src);
    }

    /// <summary>
    /// Builds new lists and copies the elements one by one, so changing the copy's lists never
    /// touches src's; src and both its lists must not be null, or the Count reads throw.
    /// </summary>
    public void Clone(MissionRecord src)
    {
        level_general_ = new List<sbyte>();
        for(int __idx_1 = 0; __idx_1 < src.level_general_.Count; __idx_1++)
        {
            sbyte __elem_1;
            __elem_1 = src.level_general_[__idx_1];
            level_general_.Add(__elem_1);
        }
        level_elite_ = new List<sbyte>();
        for(int __idx_2 = 0; __idx_2 < src.level_elite_.Count; __idx_2++)
        {
            sbyte __elem_2;
            __elem_2 = src.level_elite_[__idx_2];
            level_elite_.Add(__elem_2);
        }
        // The scalar fields are plain value copies.
        general_pass_times_ = src.general_pass_times_;
        elite_pass_times_ = src.elite_pass_times_;
        battle_pass_reward_ = src.battle_pass_reward_;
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
                        // A fresh list replaces the old one, so reading into a used record does
                        // not append to its earlier levels.
                        level_general_ = new List<sbyte>();
                        TList _list_3 = iprot.ReadListBegin();
                        // The count comes from the list header; with {3, 2, 1} on the wire it is
                        // 3, and three ReadByte calls follow.
                        for(int _i_3 = 0; _i_3 < _list_3.Count; _i_3++)
                        {
                            sbyte _elem_3;
                            _elem_3 = iprot.ReadByte();
                            level_general_.Add(_elem_3);
                        }
                        iprot.ReadListEnd();
                    } else {
                        // A field 1 that is not a list is skipped, and level_general_ keeps its
                        // old contents.
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        level_elite_ = new List<sbyte>();
                        TList _list_4 = iprot.ReadListBegin();
                        for(int _i_4 = 0; _i_4 < _list_4.Count; _i_4++)
                        {
                            sbyte _elem_4;
                            _elem_4 = iprot.ReadByte();
                            level_elite_.Add(_elem_4);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    // Only an I16 is taken; any other wire type leaves general_pass_times_
                    // unchanged.
                    if (field.Type == TType.I16) {
                        general_pass_times_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I16) {
                        elite_pass_times_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Byte) {
                        battle_pass_reward_ = iprot.ReadByte();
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
        TStruct struc = new TStruct("MissionRecord");
        oprot.WriteStructBegin(struc);
        // One TField is reused for all five fields, so each block sets name, type and ID before
        // WriteFieldBegin.
        TField field = new TField();
        // A null list is left out entirely; the reader then keeps whatever list it had, an empty
        // one for a new record.
        if (level_general_ != null) {
            field.Name = "level_general_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The list header carries the element type and count, Byte and 3 for {3, 2, 1}, so the
            // reader knows how many bytes follow.
            oprot.WriteListBegin(new TList(TType.Byte, level_general_.Count));
            for(int __idx_5 = 0; __idx_5 < level_general_.Count; __idx_5++)
            {
                oprot.WriteByte(level_general_[__idx_5]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (level_elite_ != null) {
            field.Name = "level_elite_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Byte, level_elite_.Count));
            for(int __idx_6 = 0; __idx_6 < level_elite_.Count; __idx_6++)
            {
                oprot.WriteByte(level_elite_[__idx_6]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        // The three scalar fields are written every time, even when they are 0.
        field.Name = "general_pass_times_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(general_pass_times_);
        oprot.WriteFieldEnd();
        field.Name = "elite_pass_times_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(elite_pass_times_);
        oprot.WriteFieldEnd();
        field.Name = "battle_pass_reward_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(battle_pass_reward_);
        oprot.WriteFieldEnd();
        // The Stop marker ends the reader's field loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
