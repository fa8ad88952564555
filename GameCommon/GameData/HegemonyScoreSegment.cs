/*
 * Describes a range given by two 64-bit bounds, together with a map from int keys to 64-bit values
 * and two text fields, and moves it to and from a Thrift protocol. Write emits fields 1 to 5 in ID
 * order, always writing both bounds, leaving out the map or strings when null, and ending with a
 * stop marker. Read loops over fields until that marker and dispatches on ID and wire type. Clone
 * copies each map entry into this object's own map instance rather than taking over the source's.
 */
namespace GameData {
  /// <summary>
  /// 霸业-战力区间
  /// </summary>
  public class HegemonyScoreSegment : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Fields 1 and 2 are value types, so Write emits them on every call with no null check.
    /// </summary>
    public long _min = 0L;
    public long _max = 0L;
    /// <summary>
    /// Field 3; Clone and Read refill this same instance instead of assigning a new map.
    /// </summary>
    public CoreSystem.Basis.Map<int, long> _data = new CoreSystem.Basis.Map<int, long>(0);
    public string _desc = "";
    public string _path = "";

    public HegemonyScoreSegment() {
    }

    public HegemonyScoreSegment(HegemonyScoreSegment src) {
      Clone( src);
    }

    /// <summary>
    /// Copies src into this object; src, src._desc and src._path must be non-null because
    /// String.Copy throws ArgumentNullException on null.
    /// </summary>
    public void Clone(HegemonyScoreSegment src) {
      _min = src._min;
      _max = src._max;
      // Reset receives the source entry count before the loop stores each entry through the
      // indexer.
      _data.Reset(src._data.Count);
      {
        CoreSystem.Basis.Map<int,long>.Enumerator __enumerator12 = src._data.GetEnumerator();
        while(__enumerator12.MoveNext())
        {
          int _key13 = 0;
          long _value14 = 0;
          _key13 = __enumerator12.Current.Key;
          _value14 = __enumerator12.Current.Value;
          _data[_key13] = _value14;
        }
      }
      _desc = System.String.Copy(src._desc);
      _path = System.String.Copy(src._path);
    }

    /// <summary>
    /// Reads fields until Stop; a field missing from the input, or sent with a wire type other than
    /// the one expected for its ID, leaves the current value untouched.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I64) {
              _min = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              _max = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Map) {
              {
                _data.Clear();
                // The map header gives the entry count that drives the loop below.
                Thrift.Protocol.TMap _map15 = iprot.ReadMapBegin();
                _data.Reset(_map15.Count);
                for( int _i16 = 0; _i16 < _map15.Count; ++_i16)
                {
                  int _key17 = 0;
                  long _val18 = 0;
                  // The key is read before the value, matching the order Write uses; swapping
                  // these two reads would misalign every value that follows.
                  _key17 = iprot.ReadI32();
                  _val18 = iprot.ReadI64();
                  _data[_key17] = _val18;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              _desc = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              _path = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped, so input carrying extra fields still reads.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// The same TField instance is refilled for each field, with names, IDs and types matching
    /// those Read expects.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HegemonyScoreSegment");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "_min";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(_min);
      oprot.WriteFieldEnd();
      field.Name = "_max";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(_max);
      oprot.WriteFieldEnd();
      if (_data != null) {
        field.Name = "_data";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header records key type I32, value type I64 and the entry count, so the reader
          // knows how many pairs follow.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.I64, _data.Count));
          {
            CoreSystem.Basis.Map<int,long>.Enumerator __value19 = _data.GetEnumerator();
            while(__value19.MoveNext())
            {
              // Each entry is written as key then value, the order Read expects.
              oprot.WriteI32( __value19.Current.Key);
              oprot.WriteI64( __value19.Current.Value);
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (_desc != null) {
        field.Name = "_desc";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(_desc);
        oprot.WriteFieldEnd();
      }
      if (_path != null) {
        field.Name = "_path";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(_path);
        oprot.WriteFieldEnd();
      }
      // This stop marker is what ends Read's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Values are appended in field-ID order, each through its own ToString.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("HegemonyScoreSegment(");
      __sb.Append("_min: ");
      __sb.Append(_min);
      __sb.Append(",_max: ");
      __sb.Append(_max);
      __sb.Append(",_data: ");
      __sb.Append(_data);
      __sb.Append(",_desc: ");
      __sb.Append(_desc);
      __sb.Append(",_path: ");
      __sb.Append(_path);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
