/*
 * Serializes one ranking row as a Thrift struct of three fields: id 1 is the i32 rank_keys_, id 2
 * is the player struct and id 3 is a map from a byte key to servant structs. Read fills the fields
 * from a protocol in whatever order they arrive. Write emits them in id order and ends with a stop
 * field. Clone copies into the row's own PlayerInfo and builds new ServantItemData objects, so the
 * copy holds no reference to src's servants.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// One row of a ranking: its key (the rank in the arena, the score in the others), the player and the servants that fight for it.
/// </summary>
public class RankInfo : TBase
{
    public int rank_keys_ = 0;
    public PlayerInfo player_ = new PlayerInfo();
    public Map<sbyte, ServantItemData> fight_servants_ = new Map<sbyte, ServantItemData>(0);

    public RankInfo()
    {
    }

    /// <summary>
    /// The field initializers run before this body, so Clone finds player_ already created and
    /// copies into it.
    /// </summary>
    public RankInfo(RankInfo src)
    {
        Clone(src);
    }

    public void Clone(RankInfo src)
    {
        rank_keys_ = src.rank_keys_;
        // Copies into this row's own PlayerInfo rather than taking src's reference.
        player_.Clone(src.player_);
        // A fresh map replaces the old one, so servants this row had that src lacks are dropped,
        // and each value is a new ServantItemData cloned from src's.
        fight_servants_ = new Map<sbyte, ServantItemData>(0);
        Map<sbyte, ServantItemData>.Enumerator __pos_1 = src.fight_servants_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            ServantItemData __value_1;
            __value_1 = new ServantItemData();
            __value_1.Clone(__pos_1.Current.Value);
            fight_servants_[__pos_1.Current.Key] = __value_1;
        }
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            // Thrift ends a struct's field list with a Stop field; every other field is handled
            // and closed with ReadFieldEnd before the next one is read.
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // A field whose wire type does not match is skipped whole and leaves the
                    // member as it was, as a missing field does.
                    if (field.Type == TType.I32) {
                        rank_keys_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Struct) {
                        // Reads into the existing player_ object instead of making a new one.
                        player_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Map) {
                        // A received map replaces the current one outright; Reset is given the
                        // entry count from the map header before any entry is read.
                        fight_servants_ = new Map<sbyte, ServantItemData>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        fight_servants_.Reset(_map_2.Count);
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            sbyte _key_2;
                            ServantItemData _val_2;
                            // Each entry is its key byte followed directly by a ServantItemData
                            // struct, matching the TMap(Byte, Struct, count) header that Write
                            // emits.
                            _key_2 = iprot.ReadByte();
                            _val_2 = new ServantItemData();
                            _val_2.Read(iprot);
                            fight_servants_[_key_2] = _val_2;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    // Unknown field ids are skipped, so data carrying fields this class lacks
                    // still reads.
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RankInfo");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field; only its name, type and id change.
        TField field = new TField();
        field.Name = "rank_keys_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // rank_keys_ is always written; the other two only when not null, so a reader of such data
        // keeps its own values for them.
        oprot.WriteI32(rank_keys_);
        oprot.WriteFieldEnd();
        if (player_ != null) {
            field.Name = "player_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            player_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (fight_servants_ != null) {
            field.Name = "fight_servants_";
            field.Type = TType.Map;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, fight_servants_.Count));
            Map<sbyte, ServantItemData>.Enumerator __pos_3 = fight_servants_.GetEnumerator();
            while(__pos_3.MoveNext())
            {
                oprot.WriteByte(__pos_3.Current.Key);
                __pos_3.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        // This stop field is what ends Read's loop on the receiving side.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
