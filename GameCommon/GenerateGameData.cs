/*
 * Holds three configuration records that travel over Thrift: a scene entry, a battle entry that
 * owns two ordered lists of scene entries, and a pair of texture paths. Each class keeps its state
 * in public fields. Read fills those fields from a TProtocol by numeric field ID. Write emits the
 * same IDs and types, and Clone copies another instance (the copy constructors delegate to it).
 * BattleCfgData nests SceneInfoCfgData, so its Read, Write and Clone call the element's own Read,
 * Write and Clone for every list item. Read and Write must keep agreeing on each field's ID and
 * wire type, or the reader skips the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// 场景信息
/// </summary>
public class SceneInfoCfgData : TBase
{
    /// <summary>
    /// Leaves every field at its initializer: zero for numbers and empty strings for text, so an
    /// instance can be written before any Read.
    /// </summary>
    public SceneInfoCfgData()
    {
    }

    /// <summary>
    /// Copy constructor that defers to Clone. src and both of its strings must be non-null, because
    /// String.Copy throws on a null argument.
    /// </summary>
    public SceneInfoCfgData(SceneInfoCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// The C# type of each field matches the Thrift type that Read checks and Write emits, for
    /// example scene_type_ is an sbyte sent as TType.Byte and scene_id_ a short sent as I16.
    /// </summary>
    public short scene_id_ = 0;
    public string scene_name_ = "";
    public string scene_desc_ = "";
    public double map_pos_x_ = 0;
    public double map_pos_y_ = 0;
    public sbyte scene_type_ = 0;

    /// <summary>
    /// Assigns field by field and overwrites the existing values rather than merging. String.Copy
    /// gives this instance its own string objects holding the same text.
    /// </summary>
    public void Clone(SceneInfoCfgData src)
    {
        this.scene_id_ = src.scene_id_;
        this.scene_name_ = String.Copy(src.scene_name_);
        this.scene_desc_ = String.Copy(src.scene_desc_);
        this.map_pos_x_ = src.map_pos_x_;
        this.map_pos_y_ = src.map_pos_y_;
        this.scene_type_ = src.scene_type_;
    }

    /// <summary>
    /// Loops over field headers until the Stop marker. Each known ID is accepted only when its wire
    /// type matches, and any other value is skipped. Fields absent from the input keep whatever
    /// value the instance already had, so reusing an instance after an earlier Read can leave old
    /// values in place.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            // A Stop header ends the struct and has no matching ReadFieldEnd, which mirrors the
            // WriteFieldStop call at the end of Write.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // If a peer sends ID 1 with some other type, reading it as I16 would misalign
                    // every later field, so the mismatched value is skipped and scene_id_ is left
                    // unchanged.
                    if (field.Type == TType.I16)
                    {
                        this.scene_id_ = iprot.ReadI16();
                    }
                    else
                    {
                        // TProtocolUtil.Skip consumes one whole value of the given type, nested
                        // containers included, so the next ReadFieldBegin starts on a header.
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 2:
                    if (field.Type == TType.String)
                    {
                        this.scene_name_ = iprot.ReadString();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 3:
                    if (field.Type == TType.String)
                    {
                        this.scene_desc_ = iprot.ReadString();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 4:
                    if (field.Type == TType.Double)
                    {
                        this.map_pos_x_ = iprot.ReadDouble();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 5:
                    if (field.Type == TType.Double)
                    {
                        this.map_pos_y_ = iprot.ReadDouble();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 6:
                    if (field.Type == TType.Byte)
                    {
                        this.scene_type_ = iprot.ReadByte();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                // IDs this class does not know, for example fields added by a newer sender, are
                // consumed and dropped, so extra fields never break the read.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Each header read by ReadFieldBegin is closed here before the next header is read.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }


    /// <summary>
    /// Emits the fields in ID order, 1 through 6. The numeric fields are always written. Each
    /// string is written only when non-null, so a null scene_name_ leaves ID 2 out of the stream
    /// and the reader keeps its own value for it.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SceneInfoCfgData");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every header. Each block sets Name, Type and ID before
        // WriteFieldBegin, so no value from the previous field leaks into the next header.
        TField field = new TField();
        field.Name = "scene_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(scene_id_);
        oprot.WriteFieldEnd();
        if (scene_name_ != null)
        {
            field.Name = "scene_name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(scene_name_);
            oprot.WriteFieldEnd();
        }
        if (scene_desc_ != null)
        {
            field.Name = "scene_desc_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(scene_desc_);
            oprot.WriteFieldEnd();
        }
        field.Name = "map_pos_x_";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(map_pos_x_);
        oprot.WriteFieldEnd();
        field.Name = "map_pos_y_";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(map_pos_y_);
        oprot.WriteFieldEnd();
        field.Name = "scene_type_";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(scene_type_);
        oprot.WriteFieldEnd();
        // The Stop marker is what ends the receiver's Read loop. Without it the reader would treat
        // the next bytes as another field header.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Produces text of the form "SceneInfoCfgData(scene_id_: 5,scene_name_: ...,scene_type_: 1)",
    /// joining each field name and value with commas.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("SceneInfoCfgData(");
        __sb.Append("scene_id_: ");
        __sb.Append(this.scene_id_);
        __sb.Append(",scene_name_: ");
        __sb.Append(this.scene_name_);
        __sb.Append(",scene_desc_: ");
        __sb.Append(this.scene_desc_);
        __sb.Append(",map_pos_x_: ");
        __sb.Append(this.map_pos_x_);
        __sb.Append(",map_pos_y_: ");
        __sb.Append(this.map_pos_y_);
        __sb.Append(",scene_type_: ");
        __sb.Append(this.scene_type_);
        __sb.Append(")");
        return __sb.ToString();
    }

}

/// <summary>
/// 战斗配置
/// </summary>
public class BattleCfgData : TBase
{
    /// <summary>
    /// Both lists start empty rather than null, so a fresh instance writes fields 1 and 2 as lists
    /// with zero elements.
    /// </summary>
    public BattleCfgData()
    {
    }

    /// <summary>
    /// Copy constructor. src, its two lists and its three strings must all be non-null, because
    /// Clone reads Count on each list and calls String.Copy on each string.
    /// </summary>
    public BattleCfgData(BattleCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// This instance owns these list objects. Clone and Read clear and refill them in place instead
    /// of swapping in new lists, so any code holding a reference to the list sees the new contents.
    /// </summary>
    public List<SceneInfoCfgData> normal_level_ = new List<SceneInfoCfgData>();
    public List<SceneInfoCfgData> elite_level_ = new List<SceneInfoCfgData>();
    public string battle_name_ = "";
    public string battle_icon_ = "";
    public string battle_map_ = "";
    public sbyte next_battle_id_ = 0;
    public sbyte battle_id_ = 0;
    public sbyte open_flag_ = 0;
    /// <summary>
    /// The field IDs jump from 8 to 17 here. Only the numbers used in Read and Write matter on the
    /// wire, not the order in which the fields are declared.
    /// </summary>
    public short normal_pass_times_ = 0;
    public int normal_pass_reward_ = 0;
    public int normal_perfect_pass_reward_ = 0;
    public short elite_pass_times_ = 0;
    public int elite_pass_reward_ = 0;
    public int elite_perfect_pass_reward_ = 0;

    /// <summary>
    /// Deep-copies both lists by building a new SceneInfoCfgData for each source element. For
    /// example, a src with 3 normal and 0 elite entries leaves 3 fresh objects in normal_level_ and
    /// an empty elite_level_. Editing an element of the copy therefore never touches src.
    /// </summary>
    public void Clone(BattleCfgData src)
    {
        this.normal_level_.Clear();
        // Capacity is set right after Clear, while Count is 0, so it can never drop below Count,
        // which would throw. Pre-sizing to the source count avoids regrowth during the Adds.
        this.normal_level_.Capacity = src.normal_level_.Count;
        for (int __i = 0; __i < src.normal_level_.Count; ++__i)
        {
            SceneInfoCfgData tmp;
            tmp = new SceneInfoCfgData();
            tmp.Clone(src.normal_level_[__i]);
            this.normal_level_.Add(tmp);
        }
        this.elite_level_.Clear();
        this.elite_level_.Capacity = src.elite_level_.Count;
        for (int __i = 0; __i < src.elite_level_.Count; ++__i)
        {
            SceneInfoCfgData tmp;
            tmp = new SceneInfoCfgData();
            tmp.Clone(src.elite_level_[__i]);
            this.elite_level_.Add(tmp);
        }
        this.battle_name_ = String.Copy(src.battle_name_);
        this.battle_icon_ = String.Copy(src.battle_icon_);
        this.battle_map_ = String.Copy(src.battle_map_);
        this.next_battle_id_ = src.next_battle_id_;
        this.battle_id_ = src.battle_id_;
        this.open_flag_ = src.open_flag_;
        this.normal_pass_times_ = src.normal_pass_times_;
        this.normal_pass_reward_ = src.normal_pass_reward_;
        this.normal_perfect_pass_reward_ = src.normal_perfect_pass_reward_;
        this.elite_pass_times_ = src.elite_pass_times_;
        this.elite_pass_reward_ = src.elite_pass_reward_;
        this.elite_perfect_pass_reward_ = src.elite_perfect_pass_reward_;
    }

    /// <summary>
    /// Reads scalar fields as in SceneInfoCfgData. A list field is read as a header with an element
    /// count, followed by that many nested structs, and each element is parsed by its own Read.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.List)
                    {
                        {
                            // Clearing first means a repeated field 1 replaces the list instead of
                            // appending to it. A header with a count of 0 leaves the list empty.
                            this.normal_level_.Clear();
                            TList _list32 = iprot.ReadListBegin();
                            // Sized from the count in the list header, so a header count of 4
                            // reserves room for 4 entries before any element is read.
                            this.normal_level_.Capacity = _list32.Count;
                            for (int _i33 = 0; _i33 < _list32.Count; ++_i33)
                            {
                                SceneInfoCfgData tmp;
                                tmp = new SceneInfoCfgData();
                                // SceneInfoCfgData.Read consumes the element through its own Stop
                                // marker, leaving the stream at the next element or at the list
                                // end.
                                tmp.Read(iprot);
                                this.normal_level_.Add(tmp);
                            }
                            iprot.ReadListEnd();
                        }
                    }
                    else
                    {
                        // A field 1 that arrives with a non-list type is skipped whole, and
                        // normal_level_ keeps its current contents.
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 2:
                    if (field.Type == TType.List)
                    {
                        {
                            this.elite_level_.Clear();
                            TList _list34 = iprot.ReadListBegin();
                            this.elite_level_.Capacity = _list34.Count;
                            for (int _i35 = 0; _i35 < _list34.Count; ++_i35)
                            {
                                SceneInfoCfgData tmp;
                                tmp = new SceneInfoCfgData();
                                tmp.Read(iprot);
                                this.elite_level_.Add(tmp);
                            }
                            iprot.ReadListEnd();
                        }
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 3:
                    if (field.Type == TType.String)
                    {
                        this.battle_name_ = iprot.ReadString();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 4:
                    if (field.Type == TType.String)
                    {
                        this.battle_icon_ = iprot.ReadString();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 5:
                    if (field.Type == TType.String)
                    {
                        this.battle_map_ = iprot.ReadString();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 6:
                    if (field.Type == TType.Byte)
                    {
                        this.next_battle_id_ = iprot.ReadByte();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 7:
                    if (field.Type == TType.Byte)
                    {
                        this.battle_id_ = iprot.ReadByte();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 8:
                    if (field.Type == TType.Byte)
                    {
                        this.open_flag_ = iprot.ReadByte();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                // Handles ID 17, the first of the pass-count and reward fields; the numbers in
                // Write must match these.
                case 17:
                    if (field.Type == TType.I16)
                    {
                        this.normal_pass_times_ = iprot.ReadI16();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 18:
                    if (field.Type == TType.I32)
                    {
                        this.normal_pass_reward_ = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 19:
                    if (field.Type == TType.I32)
                    {
                        this.normal_perfect_pass_reward_ = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 20:
                    if (field.Type == TType.I16)
                    {
                        this.elite_pass_times_ = iprot.ReadI16();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 21:
                    if (field.Type == TType.I32)
                    {
                        this.elite_pass_reward_ = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 22:
                    if (field.Type == TType.I32)
                    {
                        this.elite_perfect_pass_reward_ = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                // Unknown IDs, including any from the gap between 8 and 17, are skipped.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }


    /// <summary>
    /// Writes the two lists first, each as a Struct-typed list header followed by every element's
    /// own struct encoding, and then the strings and numbers. A list is left out only when the list
    /// itself is null. Every element must be non-null, because each one is asked to Write itself.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("BattleCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (normal_level_ != null)
        {
            field.Name = "normal_level_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The header records the element type as Struct and the current count. The reader
                // uses that count to decide how many nested structs to parse.
                oprot.WriteListBegin(new TList(TType.Struct, normal_level_.Count));
                foreach (SceneInfoCfgData _iter36 in normal_level_)
                {
                    _iter36.Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (elite_level_ != null)
        {
            field.Name = "elite_level_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new TList(TType.Struct, elite_level_.Count));
                foreach (SceneInfoCfgData _iter37 in elite_level_)
                {
                    _iter37.Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (battle_name_ != null)
        {
            field.Name = "battle_name_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(battle_name_);
            oprot.WriteFieldEnd();
        }
        if (battle_icon_ != null)
        {
            field.Name = "battle_icon_";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(battle_icon_);
            oprot.WriteFieldEnd();
        }
        if (battle_map_ != null)
        {
            field.Name = "battle_map_";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(battle_map_);
            oprot.WriteFieldEnd();
        }
        // From here on every field is a value type, so all of them are written unconditionally,
        // even when zero.
        field.Name = "next_battle_id_";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(next_battle_id_);
        oprot.WriteFieldEnd();
        field.Name = "battle_id_";
        field.Type = TType.Byte;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(battle_id_);
        oprot.WriteFieldEnd();
        field.Name = "open_flag_";
        field.Type = TType.Byte;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(open_flag_);
        oprot.WriteFieldEnd();
        field.Name = "normal_pass_times_";
        field.Type = TType.I16;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(normal_pass_times_);
        oprot.WriteFieldEnd();
        field.Name = "normal_pass_reward_";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(normal_pass_reward_);
        oprot.WriteFieldEnd();
        field.Name = "normal_perfect_pass_reward_";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(normal_perfect_pass_reward_);
        oprot.WriteFieldEnd();
        field.Name = "elite_pass_times_";
        field.Type = TType.I16;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(elite_pass_times_);
        oprot.WriteFieldEnd();
        field.Name = "elite_pass_reward_";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(elite_pass_reward_);
        oprot.WriteFieldEnd();
        field.Name = "elite_perfect_pass_reward_";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(elite_perfect_pass_reward_);
        oprot.WriteFieldEnd();
        // Ends the field list so the reader's loop stops after ID 22.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Passes the lists to Append as objects, which calls List&lt;T&gt;.ToString. That call yields
    /// the list's type name rather than its elements, so the individual scene entries do not appear
    /// in this text.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("BattleCfgData(");
        __sb.Append("normal_level_: ");
        __sb.Append(this.normal_level_);
        __sb.Append(",elite_level_: ");
        __sb.Append(this.elite_level_);
        __sb.Append(",battle_name_: ");
        __sb.Append(this.battle_name_);
        __sb.Append(",battle_icon_: ");
        __sb.Append(this.battle_icon_);
        __sb.Append(",battle_map_: ");
        __sb.Append(this.battle_map_);
        __sb.Append(",next_battle_id_: ");
        __sb.Append(this.next_battle_id_);
        __sb.Append(",battle_id_: ");
        __sb.Append(this.battle_id_);
        __sb.Append(",open_flag_: ");
        __sb.Append(this.open_flag_);
        __sb.Append(",normal_pass_times_: ");
        __sb.Append(this.normal_pass_times_);
        __sb.Append(",normal_pass_reward_: ");
        __sb.Append(this.normal_pass_reward_);
        __sb.Append(",normal_perfect_pass_reward_: ");
        __sb.Append(this.normal_perfect_pass_reward_);
        __sb.Append(",elite_pass_times_: ");
        __sb.Append(this.elite_pass_times_);
        __sb.Append(",elite_pass_reward_: ");
        __sb.Append(this.elite_pass_reward_);
        __sb.Append(",elite_perfect_pass_reward_: ");
        __sb.Append(this.elite_perfect_pass_reward_);
        __sb.Append(")");
        return __sb.ToString();
    }


}

/// <summary>
/// 英雄任务图片信息
/// </summary>
public class HeroMissionTextureInfo : TBase
{
    /// <summary>
    /// Both paths start as empty strings, so Write emits both fields until one of them is set to
    /// null.
    /// </summary>
    public HeroMissionTextureInfo()
    {
    }

    public HeroMissionTextureInfo(HeroMissionTextureInfo src)
    {
        Clone(src);
    }

    public string name_path_ = "";
    public string icon_path_ = "";

    /// <summary>
    /// Copies both paths with String.Copy. src and both of its strings must be non-null.
    /// </summary>
    public void Clone(HeroMissionTextureInfo src)
    {
        this.name_path_ = String.Copy(src.name_path_);
        this.icon_path_ = String.Copy(src.icon_path_);
    }

    /// <summary>
    /// Accepts only String values for IDs 1 and 2. Anything else is skipped, and an absent path
    /// keeps its current value.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.String)
                    {
                        this.name_path_ = iprot.ReadString();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 2:
                    if (field.Type == TType.String)
                    {
                        this.icon_path_ = iprot.ReadString();
                    }
                    else
                    {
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
    /// Each path is written only when non-null. With both paths null, the output is just the struct
    /// begin, the Stop marker and the struct end.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HeroMissionTextureInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (name_path_ != null)
        {
            field.Name = "name_path_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_path_);
            oprot.WriteFieldEnd();
        }
        if (icon_path_ != null)
        {
            field.Name = "icon_path_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(icon_path_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Produces "HeroMissionTextureInfo(name_path_: ...,icon_path_: ...)" using the two stored
    /// paths.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("HeroMissionTextureInfo(");
        __sb.Append("name_path_: ");
        __sb.Append(this.name_path_);
        __sb.Append(",icon_path_: ");
        __sb.Append(this.icon_path_);
        __sb.Append(")");
        return __sb.ToString();
    }


}
