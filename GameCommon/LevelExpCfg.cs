/*
 * Holds a table of per-level settings and converts it to and from a Thrift protocol stream.
 * LevelExpCfg maps a short key to a LevelExpCfgData record. Its Read creates a fresh record for
 * each map entry and lets that record read its own nested struct from the same protocol. Its Write
 * emits each key and then hands the protocol to the record's Write. Field IDs and wire types must
 * stay identical between each class's Read and Write, because Read accepts a field only when both
 * the ID and the type match. Clone copies the whole table, so a copy never shares records with its
 * source.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One level's record. In Read, a field that is missing from the input keeps whatever value the
/// object already has, and that is the default shown here only for a freshly constructed record.
/// </summary>
public class LevelExpCfgData : TBase {

  public long player_exp_ = 0L;

  public long reward_exp_ = 0L;

  public int level_hp_ = 0;

  public int servant_level_up_limit_ = 0;

  public int equip_strength_level_up_limit_ = 0;

  public int servant_upgradation_level_up_limit_ = 0;

  /// <summary>
  /// On the wire each key is a Byte and each value an I64; this field uses ID 14.
  /// </summary>
  public Map<sbyte, long> servant_exp_ = new Map<sbyte, long>(0);

  public string event_str_ = "";
  public LevelExpCfgData() {
  }

  /// <summary>
  /// Copy constructor; all the copying happens in Clone, so src must be non-null.
  /// </summary>
  public LevelExpCfgData(LevelExpCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the scalar fields, then rebuilds the map entry by entry so the copy does not hold the
  /// source's map object. The order of the steps does not matter.
  /// </summary>
  public void Clone(LevelExpCfgData src) {
    player_exp_ = src.player_exp_;
    reward_exp_ = src.reward_exp_;
    level_hp_ = src.level_hp_;
    servant_level_up_limit_ = src.servant_level_up_limit_;
    equip_strength_level_up_limit_ = src.equip_strength_level_up_limit_;
    servant_upgradation_level_up_limit_ = src.servant_upgradation_level_up_limit_;
    servant_exp_.Reset( src.servant_exp_.Count );
    {
      Map<sbyte,long>.Enumerator __enumerator166 = src.servant_exp_.GetEnumerator();
      while ( __enumerator166.MoveNext() )
      {
        sbyte _key167 = default(sbyte);
        long _val168 = default(long);
        _key167 = __enumerator166.Current.Key;
        _val168 = __enumerator166.Current.Value;
        servant_exp_[_key167] = _val168;
      }
    }
    // string.Copy gives a distinct string instance, but it throws on null, so src.event_str_ must
    // not be null here.
    event_str_ = string.Copy(src.event_str_);
  }

  /// <summary>
  /// Reads field headers until a Stop field. When an ID is known but its wire type differs, or the
  /// ID is unknown, the value is skipped rather than misread, and the stream stays in step.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    {
      iprot.ReadStructBegin();
      while ( true ) {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID) {
          case 1:
            if (field.Type == TType.I64) {
              player_exp_ = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              reward_exp_ = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              level_hp_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              servant_level_up_limit_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              equip_strength_level_up_limit_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              servant_upgradation_level_up_limit_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Map) {
              // Clearing first keeps entries from an earlier read out of the map when a record
              // object is reused.
              servant_exp_.Clear();
              {
                TMap _map169 = iprot.ReadMapBegin();
                servant_exp_.Reset( _map169.Count );
                for( int _i170 = 0; _i170 < _map169.Count; ++_i170)
                {
                  sbyte _key171 = 0;
                  long _val172 = 0L;
                  // The key is read before the value, the same order Write uses.
                  _key171 = iprot.ReadByte();
                  _val172 = iprot.ReadI64();
                  servant_exp_[_key171] = _val172;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              event_str_ = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, for example 7 to 13 or any ID above 15, so input carrying
          // extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
  }

  /// <summary>
  /// Always writes fields 1 to 6. The map and the string are written only when non-null. The Stop
  /// field then marks the end for Read. One TField object is reused for every header.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    {
      TStruct struc = new TStruct("LevelExpCfgData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "player_exp_";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(player_exp_);
      oprot.WriteFieldEnd();
      field.Name = "reward_exp_";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(reward_exp_);
      oprot.WriteFieldEnd();
      field.Name = "level_hp_";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(level_hp_);
      oprot.WriteFieldEnd();
      field.Name = "servant_level_up_limit_";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(servant_level_up_limit_);
      oprot.WriteFieldEnd();
      field.Name = "equip_strength_level_up_limit_";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(equip_strength_level_up_limit_);
      oprot.WriteFieldEnd();
      field.Name = "servant_upgradation_level_up_limit_";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(servant_upgradation_level_up_limit_);
      oprot.WriteFieldEnd();
      if (null != servant_exp_) {
        field.Name = "servant_exp_";
        field.Type = TType.Map;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          // The count in the map header must equal the number of pairs written below, because a
          // reader loops exactly that many times.
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.I64, servant_exp_.Count));
          {
            Map<sbyte,long>.Enumerator _enumerator173 = servant_exp_.GetEnumerator();
            while ( _enumerator173.MoveNext() )
            {
              oprot.WriteByte(_enumerator173.Current.Key);
              oprot.WriteI64(_enumerator173.Current.Value);
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (null != event_str_) {
        field.Name = "event_str_";
        field.Type = TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(event_str_);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  /// <summary>
  /// servant_exp_ is appended through its own ToString, so how the map appears depends on Map's
  /// formatting.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LevelExpCfgData(");
    __sb.Append("player_exp_: ");
    __sb.Append(player_exp_);
    __sb.Append(",reward_exp_: ");
    __sb.Append(reward_exp_);
    __sb.Append(",level_hp_: ");
    __sb.Append(level_hp_);
    __sb.Append(",servant_level_up_limit_: ");
    __sb.Append(servant_level_up_limit_);
    __sb.Append(",equip_strength_level_up_limit_: ");
    __sb.Append(equip_strength_level_up_limit_);
    __sb.Append(",servant_upgradation_level_up_limit_: ");
    __sb.Append(servant_upgradation_level_up_limit_);
    __sb.Append(",servant_exp_: ");
    __sb.Append(servant_exp_);
    __sb.Append(",event_str_: ");
    __sb.Append(event_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// The whole table, keyed by a short. On the wire it is a single map field with ID 1.
/// </summary>
public class LevelExpCfg : TBase {

  public Map<short, LevelExpCfgData> data_ = new Map<short, LevelExpCfgData>(0);
  public LevelExpCfg() {
  }

  public LevelExpCfg(LevelExpCfg src) {
    Clone(src);
  }

  /// <summary>
  /// For each entry it first takes the source value and then replaces it with a new record cloned
  /// from that value. Editing a record in the copy therefore never affects the source table.
  /// </summary>
  public void Clone(LevelExpCfg src) {
    data_.Reset( src.data_.Count );
    {
      Map<short,LevelExpCfgData>.Enumerator __enumerator174 = src.data_.GetEnumerator();
      while ( __enumerator174.MoveNext() )
      {
        short _key175 = default(short);
        LevelExpCfgData _val176 = default(LevelExpCfgData);
        _key175 = __enumerator174.Current.Key;
        _val176 = __enumerator174.Current.Value;
        _val176 = new LevelExpCfgData();
        _val176.Clone( __enumerator174.Current.Value );
        data_[_key175] = _val176;
      }
    }
  }

  /// <summary>
  /// Same skip rules as the record's Read. Inside the map, each entry is an I16 key followed by a
  /// full nested struct.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    {
      iprot.ReadStructBegin();
      while ( true ) {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID) {
          case 1:
            if (field.Type == TType.Map) {
              // Clearing first ensures that a reused table holds only the entries from this read.
              data_.Clear();
              {
                TMap _map177 = iprot.ReadMapBegin();
                data_.Reset( _map177.Count );
                for( int _i178 = 0; _i178 < _map177.Count; ++_i178)
                {
                  short _key179 = 0;
                  // A fresh record for each entry gives every entry its own defaults and its own
                  // map, instead of sharing one object.
                  LevelExpCfgData _val180 = new LevelExpCfgData();
                  _key179 = iprot.ReadI16();
                  // The record's Read consumes its struct up to and including the struct's own
                  // Stop field, which leaves the stream at the next key.
                  _val180.Read(iprot);
                  data_[_key179] = _val180;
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
  }

  /// <summary>
  /// Writes field 1 as a map of I16 keys to structs and then a Stop field. When data_ is null, only
  /// the Stop is written.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    {
      TStruct struc = new TStruct("LevelExpCfg");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (null != data_) {
        field.Name = "data_";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The declared key type I16 and value type Struct must match what Read expects: ReadI16
          // and then a nested Read.
          oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, data_.Count));
          {
            Map<short,LevelExpCfgData>.Enumerator _enumerator181 = data_.GetEnumerator();
            while ( _enumerator181.MoveNext() )
            {
              oprot.WriteI16(_enumerator181.Current.Key);
              // Each value writes its own struct begin, fields, Stop and end, so a null value here
              // would throw partway through the output.
              _enumerator181.Current.Value.Write(oprot);
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  /// <summary>
  /// The map is appended through its own ToString, so the text for each record depends on how Map
  /// formats its values.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LevelExpCfg(");
    __sb.Append("data_: ");
    __sb.Append(data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
