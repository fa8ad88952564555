/*
 * Holds two 16-bit point values and a map from sbyte keys to HegemonyBuildCfgData entries, and
 * moves them across a Thrift protocol under field IDs 19, 20 and 21. For the nested entries, Read,
 * Write and Clone call the entry type's own Read, Write and Clone, so the nested wire layout is
 * defined by that type. Fields are matched on both ID and wire type, and anything that does not
 * match is skipped.
 */
using System;
using System.Text;
using Thrift;
using CoreSystem.Basis;
using Thrift.Collections;
using Thrift.Protocol;
public class HegemonyMatchCfg : TBase
{
  /// <summary>
  /// Fields 19 and 20, always written as I16 even when they are 0.
  /// </summary>
  public short match_up_point_ = 0;
  public short match_down_point_ = 0;
  /// <summary>
  /// Field 21; each value is a full nested struct, not a scalar.
  /// </summary>
  public Map<sbyte,HegemonyBuildCfgData> build_data_ = new Map<sbyte, HegemonyBuildCfgData>(0);
  public HegemonyMatchCfg() {
  }

  public HegemonyMatchCfg(HegemonyMatchCfg src){
    Clone(src);
  }

  /// <summary>
  /// Each entry is copied into a fresh HegemonyBuildCfgData through its own Clone, so the copy does
  /// not share nested objects with src; src and src.build_data_ must be non-null.
  /// </summary>
  public void Clone(HegemonyMatchCfg src){
    this.match_up_point_ = src.match_up_point_;
    this.match_down_point_ = src.match_down_point_;
    this.build_data_.Reset(src.build_data_.Count);
    for (var iter = src.build_data_.GetEnumerator(); iter.MoveNext();) {
      sbyte key = 0;
      HegemonyBuildCfgData value = new HegemonyBuildCfgData();
      key = iter.Current.Key;
      value.Clone(iter.Current.Value);
      this.build_data_[key]=value;
    }
  }

  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        // A field 19 or 20 that arrives with a type other than I16 is skipped, leaving the current
        // value unchanged.
        case 19:
          if (field.Type == TType.I16) {
            match_up_point_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I16) {
            match_down_point_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Map) {
            {
              // The map is cleared before new entries are read, so entries from an earlier Read on
              // the same object are not kept.
              build_data_.Clear();
              TMap _map57 = iprot.ReadMapBegin();
              build_data_.Reset(_map57.Count);
              for(int _i58 = 0; _i58 < _map57.Count; ++_i58)
              {
                sbyte _key59 = 0;
                HegemonyBuildCfgData _val60 = new HegemonyBuildCfgData();
                _key59 = iprot.ReadByte();
                // The nested struct reads its own fields up to its own stop marker, so control
                // returns here positioned at the next map key.
                _val60.Read(iprot);
                build_data_[_key59] = _val60;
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

  /// <summary>
  /// The two shorts are always written, but field 21 is written only when build_data_ is non-null.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("HegemonyMatchCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "match_up_point_";
    field.Type = TType.I16;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(match_up_point_);
    oprot.WriteFieldEnd();
    field.Name = "match_down_point_";
    field.Type = TType.I16;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(match_down_point_);
    oprot.WriteFieldEnd();
    if (build_data_ != null) {
      field.Name = "build_data_";
      field.Type = TType.Map;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      {
        // The map header declares Byte keys and Struct values. Example: one entry with key 2
        // writes header (Byte, Struct, 1), byte 2, then that entry's own Write output, then map
        // end.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, build_data_.Count));
        foreach (sbyte _iter61 in build_data_.Keys)
        {
          oprot.WriteByte(_iter61);
          build_data_[_iter61].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("HegemonyMatchCfg(");
    __sb.Append("match_up_point_: ");
    __sb.Append(match_up_point_);
    __sb.Append(",match_down_point_: ");
    __sb.Append(match_down_point_);
    __sb.Append(",build_data_: ");
    // The map is appended directly, so how its entries appear depends on the Map type's own
    // ToString.
    __sb.Append(build_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
