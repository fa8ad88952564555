/*
 * Carries one charge log record of eight public fields and serializes it with Apache Thrift. Write
 * emits each field under a fixed ID and type, and Read reads them back by the same mapping. The
 * IDs are not contiguous (1–3, 11–12, 21–22, 30). Read and Write must agree on every ID and type,
 * because a change in only one method makes that value get skipped on the other side. Clone and
 * the copy constructor copy another record field by field, and ToString prints every field.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// <generate>LogThrift</generate>
/// </summary>
public class LogChargeLog : TBase
{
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
  /// <comment>金额</comment>
  /// </summary>
  public int money_ = 0;
  /// <summary>
  /// <comment>钻石数量</comment>
  /// </summary>
  public long gold_ = 0L;
  /// <summary>
  /// <comment>状态</comment>
  /// </summary>
  public sbyte status_ = 0;
  /// <summary>
  /// <comment>充值ID</comment>
  /// </summary>
  public int recharge_id_ = 0;
  /// <summary>
  /// <comment>备注</comment>
  /// </summary>
  public string memo_str_ = "";

  public LogChargeLog()
  {
  }

  public LogChargeLog(LogChargeLog src) {
    // Runs Clone on the new instance. src and its memo_str_ must be non-null, since string.Copy
    // throws on a null string.
    Clone(src);
  }

  /// <summary>
  /// Replaces every field. memo_str_ receives a separate copy of the source string rather than a
  /// shared reference.
  /// </summary>
  public void Clone(LogChargeLog src) {
    account_id_ = src.account_id_;
    server_id_ = src.server_id_;
    channel_id_ = src.channel_id_;
    money_ = src.money_;
    gold_ = src.gold_;
    status_ = src.status_;
    recharge_id_ = src.recharge_id_;
    memo_str_ = string.Copy(src.memo_str_);
  }

  /// <summary>
  /// Absent fields keep whatever this instance already held. A new instance yields 0 for the
  /// numbers and "" for memo_str_.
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
      // Dispatch is by numeric ID, not by name, so field names in the stream have no effect on
      // which member is set.
      switch (field.ID)
      {
        case 1:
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
        case 11:
          if (field.Type == TType.I32) {
            money_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I64) {
            gold_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          // status_ is signed, so it holds -128 to 127 and is carried as Thrift type Byte. A value
          // such as -1 is stored as -1.
          if (field.Type == TType.Byte) {
            status_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.I32) {
            recharge_id_ = iprot.ReadI32();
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
        // IDs other than the eight above are skipped, including gaps such as 4 or 13, so the rest
        // of the struct can still be read.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LogChargeLog");
    oprot.WriteStructBegin(struc);
    // A single TField is reused; its Name, Type and ID are reset before each WriteFieldBegin.
    TField field = new TField();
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
      // IDs 11 and 12 here must match cases 11 and 12 in Read. money_ is 32-bit while gold_ is
      // 64-bit, so a gold_ value above 2147483647 still fits.
      field.Name = "money_";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(money_);
      oprot.WriteFieldEnd();
      field.Name = "gold_";
      field.Type = TType.I64;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(gold_);
      oprot.WriteFieldEnd();
      field.Name = "status_";
      field.Type = TType.Byte;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(status_);
      oprot.WriteFieldEnd();
      field.Name = "recharge_id_";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(recharge_id_);
      oprot.WriteFieldEnd();
    // Only memo_str_ can be left out. When it is null it is not written, and a reader keeps its
    // own value for ID 30.
    if (memo_str_ != null) {
      field.Name = "memo_str_";
      field.Type = TType.String;
      field.ID = 30;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(memo_str_);
      oprot.WriteFieldEnd();
    }
    // Terminates the field list; Read relies on it to leave its loop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Produces text such as "LogChargeLog(account_id_: 5,...,status_: -1,...,memo_str_: )", with
  /// fields in declaration order.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogChargeLog(");
    __sb.Append("account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",server_id_: ");
    __sb.Append(server_id_);
    __sb.Append(",channel_id_: ");
    __sb.Append(channel_id_);
    __sb.Append(",money_: ");
    __sb.Append(money_);
    __sb.Append(",gold_: ");
    __sb.Append(gold_);
    __sb.Append(",status_: ");
    __sb.Append(status_);
    __sb.Append(",recharge_id_: ");
    __sb.Append(recharge_id_);
    __sb.Append(",memo_str_: ");
    __sb.Append(memo_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
