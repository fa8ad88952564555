/*
 * Carries one player log record of seven public fields and serializes it with Apache Thrift, using
 * field IDs 1 to 7 in declaration order. Write sends every numeric field, then the memo string
 * when it is non-null, then a stop marker. Read loops over incoming field headers until that
 * marker and assigns a member only when both the ID and the Thrift type match. Clone and the copy
 * constructor duplicate another record, and ToString renders it as text.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// <generate>LogThrift</generate>
/// </summary>
public class LogPlayerLog : TBase
{
  /// <summary>
  /// <comment>玩家ID</comment>
  /// </summary>
  public long player_id_ = 0L;
  /// <summary>
  /// Sent and received as field ID 2, Thrift type I64.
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
  /// <comment>操作数值</comment>
  /// </summary>
  public long op_data_ = 0L;
  /// <summary>
  /// <comment>备注</comment>
  /// </summary>
  public string memo_str_ = "";

  public LogPlayerLog()
  {
  }

  public LogPlayerLog(LogPlayerLog src) {
    // Calls Clone, so src and src.memo_str_ must be non-null or an exception is thrown.
    Clone(src);
  }

  /// <summary>
  /// Assigns every field from src. memo_str_ becomes a new string copy; the rest are value copies.
  /// </summary>
  public void Clone(LogPlayerLog src) {
    player_id_ = src.player_id_;
    account_id_ = src.account_id_;
    server_id_ = src.server_id_;
    channel_id_ = src.channel_id_;
    op_type_ = src.op_type_;
    op_data_ = src.op_data_;
    memo_str_ = string.Copy(src.memo_str_);
  }

  /// <summary>
  /// Members absent from the stream keep their current values; a new instance gives 0 and "".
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
          // If ID 1 arrives with another type, for example I32, it is skipped and player_id_ stays
          // unchanged rather than being widened.
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            server_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            channel_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I16) {
            op_type_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I64) {
            op_data_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.String) {
            memo_str_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs outside 1 to 7 are skipped by their declared type, keeping the stream aligned for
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
    TStruct struc = new TStruct("LogPlayerLog");
    oprot.WriteStructBegin(struc);
    // The same TField is reused for each field, with Name, Type and ID reset every time.
    TField field = new TField();
      field.Name = "player_id_";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(player_id_);
      oprot.WriteFieldEnd();
      field.Name = "account_id_";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(account_id_);
      oprot.WriteFieldEnd();
      field.Name = "server_id_";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(server_id_);
      oprot.WriteFieldEnd();
      field.Name = "channel_id_";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(channel_id_);
      oprot.WriteFieldEnd();
      field.Name = "op_type_";
      field.Type = TType.I16;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(op_type_);
      oprot.WriteFieldEnd();
      // op_data_ is written as I64 under ID 6, matching case 6 in Read. Changing only one side
      // makes the value get skipped on read.
      field.Name = "op_data_";
      field.Type = TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(op_data_);
      oprot.WriteFieldEnd();
    // A null memo_str_ is not written, so the reader keeps its own value for ID 7.
    if (memo_str_ != null) {
      field.Name = "memo_str_";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(memo_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Produces text such as "LogPlayerLog(player_id_: 42,account_id_: 7,...,memo_str_: )". A null
  /// memo prints as nothing after its label.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("LogPlayerLog(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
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
    __sb.Append(")");
    return __sb.ToString();
  }

}
