/*
 * Carries one item log record of ten public fields and serializes it with Apache Thrift. Write
 * emits the fields in ID order 1, 2, 11, 12, 13, 21, 22, 23, 30, 100. Read accepts them in any
 * order, matching each by ID and expected type and skipping anything else. The two methods share
 * that ID-and-type table, so an edit to one must be mirrored in the other. Clone and the copy
 * constructor duplicate another record, and ToString lists all fields as text.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// <generate>LogThrift</generate>
/// </summary>
public class LogItemLog : TBase
{
  /// <summary>
  /// <comment>物品ID</comment>
  /// </summary>
  public long item_guid_ = 0L;
  /// <summary>
  /// <comment>拥有者ID</comment>
  /// </summary>
  public long owner_id_ = 0L;
  /// <summary>
  /// <comment>账号ID</comment>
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
  /// <comment>物品类型ID</comment>
  /// </summary>
  public int class_id_ = 0;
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

  public LogItemLog()
  {
  }

  /// <summary>
  /// Delegates to Clone. A null src, or a null src.memo_str_, makes it throw before construction
  /// finishes.
  /// </summary>
  public LogItemLog(LogItemLog src) {
    Clone(src);
  }

  /// <summary>
  /// Copies all ten fields. Only memo_str_ is a reference type, and it gets a new string via
  /// string.Copy.
  /// </summary>
  public void Clone(LogItemLog src) {
    item_guid_ = src.item_guid_;
    owner_id_ = src.owner_id_;
    account_id_ = src.account_id_;
    server_id_ = src.server_id_;
    channel_id_ = src.channel_id_;
    class_id_ = src.class_id_;
    op_type_ = src.op_type_;
    op_data_ = src.op_data_;
    memo_str_ = string.Copy(src.memo_str_);
    change_source_ = src.change_source_;
  }

  /// <summary>
  /// Reading does not reset members first, so values missing from the stream stay as they were. Use
  /// a new instance for a clean record.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      // Each pass consumes one field header. ReadFieldEnd at the bottom follows both reading and
      // skipping the value.
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            item_guid_ = iprot.ReadI64();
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
        // Account, server and channel use IDs 11, 12 and 13 in this record, not the low IDs they
        // have in the account, charge and player records. This class's mapping therefore cannot be
        // copied from those.
        case 11:
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            server_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.I32) {
            channel_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.I32) {
            class_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.I16) {
            op_type_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // op_data_ is 64-bit both on the wire and in memory, so a quantity like 5000000000 is read
        // without truncation.
        case 23:
          if (field.Type == TType.I64) {
            op_data_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.String) {
            memo_str_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // change_source_ uses ID 100. IDs 31 to 99 are unused by this class, and any such field in
        // the stream is skipped.
        case 100:
          if (field.Type == TType.I16) {
            change_source_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Skip consumes the whole value for the given type, so an unknown field does not throw off
        // the next header.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LogItemLog");
    oprot.WriteStructBegin(struc);
    // One TField is reused for all ten fields by resetting Name, Type and ID.
    TField field = new TField();
      field.Name = "item_guid_";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(item_guid_);
      oprot.WriteFieldEnd();
      field.Name = "owner_id_";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(owner_id_);
      oprot.WriteFieldEnd();
      field.Name = "account_id_";
      field.Type = TType.I64;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(account_id_);
      oprot.WriteFieldEnd();
      field.Name = "server_id_";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(server_id_);
      oprot.WriteFieldEnd();
      field.Name = "channel_id_";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(channel_id_);
      oprot.WriteFieldEnd();
      field.Name = "class_id_";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(class_id_);
      oprot.WriteFieldEnd();
      field.Name = "op_type_";
      field.Type = TType.I16;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(op_type_);
      oprot.WriteFieldEnd();
      field.Name = "op_data_";
      field.Type = TType.I64;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(op_data_);
      oprot.WriteFieldEnd();
    // memo_str_ is the only field that can be left out. A null value is not written, and a reader
    // keeps its own value for ID 30.
    if (memo_str_ != null) {
      field.Name = "memo_str_";
      field.Type = TType.String;
      field.ID = 30;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(memo_str_);
      oprot.WriteFieldEnd();
    }
      // Written after the optional memo and outside its null check, so change_source_ is sent
      // whether or not memo_str_ is null.
      field.Name = "change_source_";
      field.Type = TType.I16;
      field.ID = 100;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(change_source_);
      oprot.WriteFieldEnd();
    // The stop marker ends the struct; Read exits its loop when it sees it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Output follows declaration order, e.g. "LogItemLog(item_guid_: 9,owner_id_:
  /// 3,...,change_source_: 0)".
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogItemLog(");
    __sb.Append("item_guid_: ");
    __sb.Append(item_guid_);
    __sb.Append(",owner_id_: ");
    __sb.Append(owner_id_);
    __sb.Append(",account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",server_id_: ");
    __sb.Append(server_id_);
    __sb.Append(",channel_id_: ");
    __sb.Append(channel_id_);
    __sb.Append(",class_id_: ");
    __sb.Append(class_id_);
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
