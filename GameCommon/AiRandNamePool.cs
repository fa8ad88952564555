/*
 * Holds lists of names keyed by a signed byte and converts them to and from a Thrift protocol
 * stream. Read fills name_ from field 1 and skips every other field, while Write emits name_ as
 * field 1 and then the stop marker, so both sides must use the same field ID and key/value types.
 * Clone and the copy constructor build a separate map with new lists rather than sharing the
 * source lists.
 */
using System;
using System.Text;
using Thrift;
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Collections;
using Thrift.Protocol;
public class AiRandNamePool : TBase
{
  /// <summary>
  /// Each sbyte key maps to its own List&lt;string&gt;, and this map is the only field that Read,
  /// Write and Clone handle.
  /// </summary>
  public Map<sbyte, List<string>> name_ = new Map<sbyte, List<string>>(0);
  public AiRandNamePool() {
  }

  public AiRandNamePool(AiRandNamePool src){
    Clone(src);
  }

  /// <summary>
  /// Each source list is copied into a fresh list whose capacity is set to the source count, so
  /// changing this object's lists later does not alter src; src and src.name_ are used without a
  /// null check, so both must be non-null.
  /// </summary>
  public void Clone(AiRandNamePool src){
    this.name_.Reset(src.name_.Count);
    for (var iter = src.name_.GetEnumerator(); iter.MoveNext();) {
      sbyte key = 0;
      List<string> value = new List<string>();
      key = iter.Current.Key;
      value.Clear();
      value.Capacity = iter.Current.Value.Count;
      for(int _i30 = 0; _i30 < iter.Current.Value.Count; ++_i30)
      {
        string _elem31 = "";
        // string.Copy gives each element its own string instance instead of reusing the source
        // reference.
        _elem31 = string.Copy(iter.Current.Value[_i30]);
        value.Add(_elem31);
      }
      this.name_[key]=value;
    }
  }

  /// <summary>
  /// Fields are read until one of type Stop arrives, and the loop ends only then. Field 1 is
  /// decoded only when its wire type is Map; a field 1 of any other type, and every other ID, is
  /// skipped, so name_ keeps its previous content whenever field 1 is absent or mistyped.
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
        case 1:
          if (field.Type == TType.Map) {
            {
              // The map is cleared before new entries are read, so entries from an earlier Read on
              // the same object are not merged in.
              name_.Clear();
              TMap _map32 = iprot.ReadMapBegin();
              name_.Reset(_map32.Count);
              for(int _i33 = 0; _i33 < _map32.Count; ++_i33)
              {
                sbyte _key34 = 0;
                List<string> _val35 = new List<string>();
                _key34 = iprot.ReadByte();
                {
                  _val35.Clear();
                  TList _list37 = iprot.ReadListBegin();
                  _val35.Capacity = _list37.Count;
                  for(int _i38 = 0; _i38 < _list37.Count; ++_i38)
                  {
                    string _elem39 = "";
                    _elem39 = iprot.ReadString();
                    _val35.Add(_elem39);
                  }
                  iprot.ReadListEnd();
                }
                name_[_key34] = _val35;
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
  /// The map header declares Byte keys and List values, and each value gets its own String list
  /// header. Example: {1: ["a","b"]} writes map header (Byte, List, 1), byte 1, list header
  /// (String, 2), "a", "b", list end, map end, field end, then the stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("AiRandNamePool");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, name_.Count));
        foreach (sbyte _iter40 in name_.Keys)
        {
          oprot.WriteByte(_iter40);
          {
            oprot.WriteListBegin(new TList(TType.String, name_[_iter40].Count));
            foreach (string _iter41 in name_[_iter40])
            {
              oprot.WriteString(_iter41);
            }
            oprot.WriteListEnd();
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AiRandNamePool(");
    __sb.Append("name_: ");
    // The map is appended directly, so this text depends on how the Map type formats itself.
    __sb.Append(name_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
