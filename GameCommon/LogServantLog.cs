/*
 * Carries one servant log record of nine public fields and serializes it with Apache Thrift.
 * Fields use IDs 1 to 8 in declaration order, plus 100 for change_source_. Write sends them in
 * that order followed by a stop marker. Read accepts them in any order, assigning a member only
 * when the ID and the Thrift type both match and skipping everything else. Clone and the copy
 * constructor duplicate another record, and ToString prints all fields.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// <generate>LogThrift</generate>
/// </summary>
public class LogServantLog : TBase
{
  /// <summary>
  /// Sent and received as field ID 1, Thrift type I64.
  /// </summary>
  public long servant_guid_ = 0L;
  /// <summary>
  /// <comment>拥有者ID</comment>
  /// </summary>
  public long owner_id_ = 0L;
  /// <summary>
  /// Sent and received as field ID 3, Thrift type I64.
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
  /// <comment>日志操作类型</comment>
  /// </summary>
  public short op_type_ = 0;
  /// <summary>
  /// <comment>操作数值，使用量，获得量，花费量等</comment>
  /// </summary>
  public long op_data_ = 0L;
  /// <summary>
  /// <comment>备注</comment>
  /// </summary>
  public string memo_str_ = "";
  /// <summary>
  /// <comment>变化来源</comment>
  /// </summary>
  public short change_source_ = 0;

  public LogServantLog()
  {
  }

  /// <summary>
  /// Fills the new instance via Clone; a null src or a null src.memo_str_ makes it throw.
  /// </summary>
  public LogServantLog(LogServantLog src) {
    Clone(src);
  }

  /// <summary>
  /// Copies all nine fields; memo_str_ becomes a new string instance via string.Copy.
  /// </summary>
  public void Clone(LogServantLog src) {
    servant_guid_ = src.servant_guid_;
    owner_id_ = src.owner_id_;
    account_id_ = src.account_id_;
    server_id_ = src.server_id_;
    channel_id_ = src.channel_id_;
    op_type_ = src.op_type_;
    op_data_ = src.op_data_;
    memo_str_ = string.Copy(src.memo_str_);
    change_source_ = src.change_source_;
  }

  /// <summary>
  /// Nothing is reset before reading, so fields the stream leaves out keep their existing values.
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
      // Matching is by ID only; field names in the stream are not consulted.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            servant_guid_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            owner_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            server_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            channel_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I16) {
            op_type_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I64) {
            op_data_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.String) {
            memo_str_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // ID 100 is checked like the others. A stream without it leaves change_source_ at its
        // current value, which is 0 on a new instance.
        case 100:
          if (field.Type == TType.I16) {
            change_source_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Any ID outside 1 to 8 and 100 is skipped, so the rest of the struct still reads
        // correctly.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LogServantLog");
    oprot.WriteStructBegin(struc);
    // A single TField is reused; each block resets Name, Type and ID before writing.
    TField field = new TField();
      field.Name = "servant_guid_";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(servant_guid_);
      oprot.WriteFieldEnd();
      field.Name = "owner_id_";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(owner_id_);
      oprot.WriteFieldEnd();
      field.Name = "account_id_";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(account_id_);
      oprot.WriteFieldEnd();
      field.Name = "server_id_";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(server_id_);
      oprot.WriteFieldEnd();
      field.Name = "channel_id_";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(channel_id_);
      oprot.WriteFieldEnd();
      field.Name = "op_type_";
      field.Type = TType.I16;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(op_type_);
      oprot.WriteFieldEnd();
      field.Name = "op_data_";
      field.Type = TType.I64;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(op_data_);
      oprot.WriteFieldEnd();
    // memo_str_ is the only field that can be left out. When it is null it is not written, and the
    // reader keeps its own value for ID 8.
    if (memo_str_ != null) {
      field.Name = "memo_str_";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(memo_str_);
      oprot.WriteFieldEnd();
    }
      // Written whatever memo_str_ holds, so the output of this method always includes ID 100.
      field.Name = "change_source_";
      field.Type = TType.I16;
      field.ID = 100;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(change_source_);
      oprot.WriteFieldEnd();
    // Ends the field list; Read leaves its loop on this marker.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Lists fields in declaration order, e.g. "LogServantLog(servant_guid_: 11,owner_id_:
  /// 3,...,change_source_: 2)".
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogServantLog(");
    __sb.Append("servant_guid_: ");
    __sb.Append(servant_guid_);
    __sb.Append(",owner_id_: ");
    __sb.Append(owner_id_);
    __sb.Append(",account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",server_id_: ");
    __sb.Append(server_id_);
    __sb.Append(",channel_id_: ");
    __sb.Append(channel_id_);
    __sb.Append(",op_type_: ");
    __sb.Append(op_type_);
    __sb.Append(",op_data_: ");
    __sb.Append(op_data_);
    __sb.Append(",memo_str_: ");
    __sb.Append(memo_str_);
    __sb.Append(",change_source_: ");
    __sb.Append(change_source_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
