/*
 * Holds an accumulated recharge amount and a get flag for one business id, with the same field
 * layout as the consume record. It copies them, or encodes and decodes them as a Thrift struct
 * with IDs 1 to 3. Read keeps the old value of any field that is missing, unknown or sent with the
 * wrong type; Write always sends all three.
 */
using System;
using System.Text;
using Thrift.Protocol;

public class AccumRechargeRecord : TBase, TAbstractBase {
    public int business_id_ = 0; // 1
    /// <summary>
    /// A 64-bit total; it travels as I64 and must be read back as I64.
    /// </summary>
    public long recharge_money_ = 0; // 2
    public int get_flag_ = 0; // 3

    public AccumRechargeRecord() {
    }

    public AccumRechargeRecord(AccumRechargeRecord src) {
        Clone(src);
    }

    /// <summary>
    /// Plain assignment suffices because every field is a value type.
    /// </summary>
    public void Clone(AccumRechargeRecord src) {
        business_id_ = src.business_id_;
        recharge_money_ = src.recharge_money_;
        get_flag_ = src.get_flag_;
    }

    /// <summary>
    /// Decoding into an existing instance overwrites only the fields present in the stream.
    /// </summary>
    public virtual void Read(TProtocol iprot) {
        TField field;
        iprot.ReadStructBegin();
        while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == TType.I32) {
                    business_id_ = iprot.ReadI32();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                // A wrong wire type for field 2 is skipped, so a 32-bit amount from a peer is
                // dropped rather than converted.
                if (field.Type == TType.I64) {
                    recharge_money_ = iprot.ReadI64();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == TType.I32) {
                    get_flag_ = iprot.ReadI32();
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
    /// Fields are sent unconditionally, so a zero get_flag_ still reaches the receiver and
    /// overwrites its value.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("AccumRechargeRecord");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "business_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(business_id_);
        oprot.WriteFieldEnd();
        field.Name = "recharge_money_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(recharge_money_);
        oprot.WriteFieldEnd();
        field.Name = "get_flag_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(get_flag_);
        oprot.WriteFieldEnd();
        // The stop marker is what ends Read's loop on the other side.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// For example, "AccumRechargeRecord(business_id_: 3,recharge_money_: 500,get_flag_: 0)".
    /// </summary>
    override public string ToString() {
        StringBuilder __sb = new StringBuilder("AccumRechargeRecord(");
        __sb.Append("business_id_: ");
        __sb.Append(this.business_id_);
        __sb.Append(",recharge_money_: ");
        __sb.Append(this.recharge_money_);
        __sb.Append(",get_flag_: ");
        __sb.Append(this.get_flag_);
        __sb.Append(")");
        return __sb.ToString();
    }

};
