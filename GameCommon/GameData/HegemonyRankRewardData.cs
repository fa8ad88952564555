/*
 * Holds one record made of a text field, a list of 16-bit values and a list of 64-bit values, and
 * moves it to and from a Thrift protocol. Write emits fields 1 to 3 in order, leaving out any that
 * are null, and ends with a stop marker. Read consumes fields until that marker and dispatches on
 * field ID and wire type, so the IDs and types in both methods must stay in step. Clone and the
 * copy constructor copy the source element by element into this object's own lists.
 */
namespace GameData {
  /// <summary>
  /// 霸业排名奖励
  /// </summary>
  public class HegemonyRankRewardData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
  {
    /// <summary>
    /// Field 1; it starts as an empty string, so Write emits it unless it has been set to null.
    /// </summary>
    public string _decs = "";
    /// <summary>
    /// Field 2, sent as a Thrift list of I16 values.
    /// </summary>
    public System.Collections.Generic.List<short> _class_ids = new System.Collections.Generic.List<short>();
    /// <summary>
    /// Field 3, sent as a Thrift list of I64 values.
    /// </summary>
    public System.Collections.Generic.List<long> _num = new System.Collections.Generic.List<long>();

    public HegemonyRankRewardData() {
    }

    /// <summary>
    /// The field initialisers run first, and then every field is overwritten from src.
    /// </summary>
    public HegemonyRankRewardData(HegemonyRankRewardData src) {
      Clone( src);
    }

    /// <summary>
    /// Replaces this object's contents with those of src; src and src._decs must be non-null
    /// because String.Copy throws ArgumentNullException on null. The lists are cleared and refilled
    /// rather than reassigned, so anyone holding this object's list instances sees the new
    /// contents.
    /// </summary>
    public void Clone(HegemonyRankRewardData src) {
      _decs = System.String.Copy(src._decs);
      _class_ids.Clear();
      // Sizing to the source count before the loop avoids regrowth: with 5 source items Capacity
      // becomes 5 and the five Add calls fit without reallocating.
      _class_ids.Capacity = src._class_ids.Count;
      for(int _i0 = 0; _i0 < src._class_ids.Count; ++_i0)
      {
        short _elem1 = 0;
        _elem1 = src._class_ids[_i0];
        _class_ids.Add( _elem1);
      }
      _num.Clear();
      _num.Capacity = src._num.Count;
      for(int _i2 = 0; _i2 < src._num.Count; ++_i2)
      {
        long _elem3 = 0;
        _elem3 = src._num[_i2];
        _num.Add( _elem3);
      }
    }

    /// <summary>
    /// Fills this object from iprot until a Stop field arrives; fields absent from the input keep
    /// their current values, while a list field that is present replaces the whole list.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Stop marks the end of the struct and is the only way out of the loop.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              _decs = iprot.ReadString();
            } else { 
              // A known ID sent with an unexpected wire type is skipped rather than read, leaving
              // the field unchanged.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                _class_ids.Clear();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                // The count comes from the list header just read, so capacity matches the number
                // of I16 items that follow.
                _class_ids.Capacity = _list4.Count;
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  short _elem6 = 0;
                  _elem6 = iprot.ReadI16();
                  _class_ids.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                _num.Clear();
                Thrift.Protocol.TList _list7 = iprot.ReadListBegin();
                _num.Capacity = _list7.Count;
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  long _elem9 = 0;
                  _elem9 = iprot.ReadI64();
                  _num.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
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
    /// One TField instance is reused and refilled for each field, with names and IDs matching those
    /// Read expects.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HegemonyRankRewardData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (_decs != null) {
        field.Name = "_decs";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(_decs);
        oprot.WriteFieldEnd();
      }
      if (_class_ids != null) {
        field.Name = "_class_ids";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header carries element type I16 and the current count, which the reader uses to
          // know how many items follow.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I16, _class_ids.Count));
          for(int _iter10 = 0; _iter10 < _class_ids.Count; ++_iter10)
          {
            oprot.WriteI16(_class_ids[_iter10]);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (_num != null) {
        field.Name = "_num";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I64, _num.Count));
          for(int _iter11 = 0; _iter11 < _num.Count; ++_iter11)
          {
            oprot.WriteI64(_num[_iter11]);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // This stop marker is what ends Read's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Appending a List&lt;T&gt; uses the list's own ToString, which yields its type name rather
    /// than its elements.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("HegemonyRankRewardData(");
      __sb.Append("_decs: ");
      __sb.Append(_decs);
      __sb.Append(",_class_ids: ");
      __sb.Append(_class_ids);
      __sb.Append(",_num: ");
      __sb.Append(_num);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
