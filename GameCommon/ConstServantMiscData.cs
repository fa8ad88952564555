/*
 * Holds servant-related settings as two sbyte-keyed maps of short lists, two 64-bit values and an
 * sbyte-to-sbyte map, and moves them across a Thrift protocol under field IDs 10, 11, 20, 21 and
 * 22. Read and Write must agree on these IDs and wire types: Read takes a field only when both ID
 * and type match, and skips anything else. Clone rebuilds every map and list instead of sharing
 * them, so a copy can be changed without touching its source. The IDs are not consecutive, and the
 * ones in between are simply not used by this struct.
 */
using System;
using System.Text;
using Thrift;
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Collections;
using Thrift.Protocol;
public class ConstServantMiscData : TBase
{
  /// <summary>
  /// Written as field 10; each sbyte key holds a list of 16-bit values.
  /// </summary>
  public Map<sbyte, List<short>> servant_employ_lib_ = new Map<sbyte, List<short>>(0);
  /// <summary>
  /// Written as field 11 and shaped like the field-10 map, but stored and serialized separately
  /// from it.
  /// </summary>
  public Map<sbyte, List<short>> servant_rand_employ_lib_ = new Map<sbyte, List<short>>(0);
  /// <summary>
  /// Fields 20 and 21 are plain 64-bit values that Write always emits, even when they are still 0.
  /// </summary>
  public long update_begin_time_ = 0;
  public long update_interval_time_ = 0;
  /// <summary>
  /// Field 22, written as a map with Byte keys and Byte values.
  /// </summary>
  public Map<sbyte, sbyte> servant_employ_rand_count_ = new Map<sbyte,sbyte>(0);
  public ConstServantMiscData() {
  }

  public ConstServantMiscData(ConstServantMiscData src){
    Clone(src);
  }

  /// <summary>
  /// Every map is rebuilt from the source, and each short list is copied element by element into a
  /// new list, so later changes to either object's lists stay separate; src and its maps are used
  /// without null checks, so all of them must be non-null.
  /// </summary>
  public void Clone(ConstServantMiscData src){
    this.servant_employ_lib_.Reset(src.servant_employ_lib_.Count);
    for (var iter = src.servant_employ_lib_.GetEnumerator(); iter.MoveNext();) {
      sbyte key = 0;
      List<short> value = new List<short>();
      key = iter.Current.Key;
      value.Clear();
      value.Capacity = iter.Current.Value.Count;
      for(int _i0 = 0; _i0 < iter.Current.Value.Count; ++_i0)
      {
        short _elem1 = 0;
        _elem1 = iter.Current.Value[_i0];
        value.Add(_elem1);
      }
      this.servant_employ_lib_[key]=value;
    }
    this.servant_rand_employ_lib_.Reset(src.servant_rand_employ_lib_.Count);
    for (var iter = src.servant_rand_employ_lib_.GetEnumerator(); iter.MoveNext();) {
      sbyte key = 0;
      List<short> value = new List<short>();
      key = iter.Current.Key;
      value.Clear();
      value.Capacity = iter.Current.Value.Count;
      for(int _i3 = 0; _i3 < iter.Current.Value.Count; ++_i3)
      {
        short _elem4 = 0;
        _elem4 = iter.Current.Value[_i3];
        value.Add(_elem4);
      }
      this.servant_rand_employ_lib_[key]=value;
    }
    // The two long values are copied directly, since value types need no deep copy.
    this.update_begin_time_ = src.update_begin_time_;
    this.update_interval_time_ = src.update_interval_time_;
    this.servant_employ_rand_count_.Reset(src.servant_employ_rand_count_.Count);
    for (var iter = src.servant_employ_rand_count_.GetEnumerator(); iter.MoveNext();) {
      sbyte key = 0;
      sbyte value = 0;
      key = iter.Current.Key;
      value = iter.Current.Value;
      this.servant_employ_rand_count_[key]=value;
    }
  }

  /// <summary>
  /// Fields are read in whatever order they arrive until a Stop field. A field absent from the
  /// stream keeps its current value: the constructor default (0 or an empty map), or whatever an
  /// earlier Read left in place.
  /// </summary>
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
        // Fields 10 and 11 share one layout: a map header, then for each entry a byte key followed
        // by a list of 16-bit values.
        case 10:
          if (field.Type == TType.Map) {
            {
              servant_employ_lib_.Clear();
              TMap _map5 = iprot.ReadMapBegin();
              servant_employ_lib_.Reset(_map5.Count);
              for(int _i6 = 0; _i6 < _map5.Count; ++_i6)
              {
                sbyte _key7 = 0;
                List<short> _val8 = new List<short>();
                _key7 = iprot.ReadByte();
                {
                  _val8.Clear();
                  TList _list10 = iprot.ReadListBegin();
                  // The capacity is set from the list header count before the elements are added,
                  // so adding them needs no further growth.
                  _val8.Capacity = _list10.Count;
                  for(int _i11 = 0; _i11 < _list10.Count; ++_i11)
                  {
                    short _elem12 = 0;
                    _elem12 = iprot.ReadI16();
                    _val8.Add(_elem12);
                  }
                  iprot.ReadListEnd();
                }
                servant_employ_lib_[_key7] = _val8;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Map) {
            {
              servant_rand_employ_lib_.Clear();
              TMap _map13 = iprot.ReadMapBegin();
              servant_rand_employ_lib_.Reset(_map13.Count);
              for(int _i14 = 0; _i14 < _map13.Count; ++_i14)
              {
                sbyte _key15 = 0;
                List<short> _val16 = new List<short>();
                _key15 = iprot.ReadByte();
                {
                  _val16.Clear();
                  TList _list18 = iprot.ReadListBegin();
                  _val16.Capacity = _list18.Count;
                  for(int _i19 = 0; _i19 < _list18.Count; ++_i19)
                  {
                    short _elem20 = 0;
                    _elem20 = iprot.ReadI16();
                    _val16.Add(_elem20);
                  }
                  iprot.ReadListEnd();
                }
                servant_rand_employ_lib_[_key15] = _val16;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // A field 20 or 21 arriving with any type other than I64 is skipped and the field keeps
        // its old value.
        case 20:
          if (field.Type == TType.I64) {
            update_begin_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.I64) {
            update_interval_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Each entry of field 22 is two bytes read back to back, key first and value second.
        case 22:
          if (field.Type == TType.Map) {
            {
              servant_employ_rand_count_.Clear();
              TMap _map21 = iprot.ReadMapBegin();
              servant_employ_rand_count_.Reset(_map21.Count);
              for(int _i22 = 0; _i22 < _map21.Count; ++_i22)
              {
                sbyte _key23 = 0;
                sbyte _val24 = 0;
                _key23 = iprot.ReadByte();
                _val24 = iprot.ReadByte();
                servant_employ_rand_count_[_key23] = _val24;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown field IDs are skipped, so a stream carrying extra fields still reads.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// One TField instance is reused for every field, so Name, Type and ID are all set again before
  /// each WriteFieldBegin. Leaving any of them unset would send the previous field's value.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ConstServantMiscData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Map fields are written only when they are non-null, so a null map leaves out its field ID
    // entirely and Read on the other side keeps that field's default.
    if (servant_employ_lib_ != null) {
      field.Name = "servant_employ_lib_";
      field.Type = TType.Map;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_employ_lib_.Count));
        foreach (sbyte _iter25 in servant_employ_lib_.Keys)
        {
          oprot.WriteByte(_iter25);
          {
            oprot.WriteListBegin(new TList(TType.I16, servant_employ_lib_[_iter25].Count));
            foreach (short _iter26 in servant_employ_lib_[_iter25])
            {
              oprot.WriteI16(_iter26);
            }
            oprot.WriteListEnd();
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (servant_rand_employ_lib_ != null) {
      field.Name = "servant_rand_employ_lib_";
      field.Type = TType.Map;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_rand_employ_lib_.Count));
        foreach (sbyte _iter27 in servant_rand_employ_lib_.Keys)
        {
          oprot.WriteByte(_iter27);
          {
            oprot.WriteListBegin(new TList(TType.I16, servant_rand_employ_lib_[_iter27].Count));
            foreach (short _iter28 in servant_rand_employ_lib_[_iter27])
            {
              oprot.WriteI16(_iter28);
            }
            oprot.WriteListEnd();
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The long fields have no null check and are always emitted.
    field.Name = "update_begin_time_";
    field.Type = TType.I64;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(update_begin_time_);
    oprot.WriteFieldEnd();
    field.Name = "update_interval_time_";
    field.Type = TType.I64;
    field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(update_interval_time_);
    oprot.WriteFieldEnd();
    if (servant_employ_rand_count_ != null) {
      field.Name = "servant_employ_rand_count_";
      field.Type = TType.Map;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      {
        // Example: servant_employ_rand_count_ = {1: 3} writes map header (Byte, Byte, 1), byte 1,
        // byte 3, map end; the value is read back through the key indexer for each key.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Byte, servant_employ_rand_count_.Count));
        foreach (sbyte _iter29 in servant_employ_rand_count_.Keys)
        {
          oprot.WriteByte(_iter29);
          oprot.WriteByte(servant_employ_rand_count_[_iter29]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Maps are appended directly, so their text comes from the Map type's own formatting.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ConstServantMiscData(");
    __sb.Append("servant_employ_lib_: ");
    __sb.Append(servant_employ_lib_);
    __sb.Append(",servant_rand_employ_lib_: ");
    __sb.Append(servant_rand_employ_lib_);
    __sb.Append(",update_begin_time_: ");
    __sb.Append(update_begin_time_);
    __sb.Append(",update_interval_time_: ");
    __sb.Append(update_interval_time_);
    __sb.Append(",servant_employ_rand_count_: ");
    __sb.Append(servant_employ_rand_count_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
