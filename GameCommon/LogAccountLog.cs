/*
 * Carries one account log record of six public fields and moves it through Apache Thrift. Write
 * emits each field under a fixed numeric ID and Thrift type, and Read walks the incoming fields by
 * ID and type until the stop marker. Both methods must use the same mapping: 1 is I64, 2 and 3 are
 * I32, 4 is I16, and 5 and 6 are strings. If they differ, a value is skipped on read. Clone and
 * the copy constructor duplicate another record, and ToString renders every field as text.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// <generate>LogThrift</generate>
/// </summary>
public class LogAccountLog : TBase
{
  /// <summary>
  /// Sent and received as field ID 1, Thrift type I64.
  /// </summary>
  public long account_id_ = 0L;
  /// <summary>
  /// <comment>服务器ID</comment>
  /// </summary>
  public int server_id_ = 0;
  /// <summary>
  /// <comment>渠道ID</comment>
  /// </summary>
  public int channel_id_ = 0;
  /// <summary>
  /// <comment>账号日志操作类型</comment>
  /// </summary>
  public short op_type_ = 0;
  /// <summary>
  /// <comment>操作者</comment>
  /// </summary>
  public string operator_str_ = "";
  /// <summary>
  /// <comment>备注</comment>
  /// </summary>
  public string memo_str_ = "";

  public LogAccountLog()
  {
  }

  public LogAccountLog(LogAccountLog src) {
    // Delegates to Clone, so src must be non-null and so must both of its string fields, because
    // string.Copy throws ArgumentNullException on a null string.
    Clone(src);
  }

  /// <summary>
  /// Overwrites every field of this instance. Numeric fields are copied by value, and the two
  /// strings get fresh copies via string.Copy.
  /// </summary>
  public void Clone(LogAccountLog src) {
    account_id_ = src.account_id_;
    server_id_ = src.server_id_;
    channel_id_ = src.channel_id_;
    op_type_ = src.op_type_;
    operator_str_ = string.Copy(src.operator_str_);
    memo_str_ = string.Copy(src.memo_str_);
  }

  /// <summary>
  /// Fields that the stream does not carry keep their current values, so reading into a reused
  /// instance can mix old and new data. Reading into a new instance leaves them at 0 or "".
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      // The stop marker that Write emits after the last field is what ends this loop.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A known ID with an unexpected type is skipped rather than read. The field keeps its
          // prior value and the stream stays aligned for the next header.
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            server_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            channel_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I16) {
            op_type_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            operator_str_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.String) {
            memo_str_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs this class does not know are skipped by their declared type, so reading continues
        // with the next field.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LogAccountLog");
    oprot.WriteStructBegin(struc);
    // One TField object is reused for every field; only Name, Type and ID change between writes.
    TField field = new TField();
      // Numeric fields are written unconditionally, so a zero value is sent as zero rather than
      // left out.
      field.Name = "account_id_";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(account_id_);
      oprot.WriteFieldEnd();
      field.Name = "server_id_";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(server_id_);
      oprot.WriteFieldEnd();
      field.Name = "channel_id_";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(channel_id_);
      oprot.WriteFieldEnd();
      field.Name = "op_type_";
      field.Type = TType.I16;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(op_type_);
      oprot.WriteFieldEnd();
    // A null string is left out of the output entirely. A reader then keeps its own value for ID
    // 5, which is "" on a new instance.
    if (operator_str_ != null) {
      field.Name = "operator_str_";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(operator_str_);
      oprot.WriteFieldEnd();
    }
    if (memo_str_ != null) {
      field.Name = "memo_str_";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(memo_str_);
      oprot.WriteFieldEnd();
    }
    // Marks the end of the field list; Read stops on this marker.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Appends the fields in declaration order, e.g. "LogAccountLog(account_id_: 7,server_id_:
  /// 1,...)". A null string field adds nothing after its label.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogAccountLog(");
    __sb.Append("account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",server_id_: ");
    __sb.Append(server_id_);
    __sb.Append(",channel_id_: ");
    __sb.Append(channel_id_);
    __sb.Append(",op_type_: ");
    __sb.Append(op_type_);
    __sb.Append(",operator_str_: ");
    __sb.Append(operator_str_);
    __sb.Append(",memo_str_: ");
    __sb.Append(memo_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
