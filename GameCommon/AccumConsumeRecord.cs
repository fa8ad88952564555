/*
 * Holds an accumulated consume amount and a get flag for one business id. It copies these three
 * numbers, or encodes and decodes them as a flat Thrift struct with field IDs 1 to 3. Read fills
 * only what arrives and skips unknown or mistyped fields; Write always emits all three.
 */
using System;
using System.Text;
using Thrift.Protocol;

public class AccumConsumeRecord : TBase, TAbstractBase {
    public int business_id_ = 0; // 1
    /// <summary>
    /// A 64-bit signed total, so it holds sums beyond the int range of the other two fields.
    /// </summary>
    public long consume_money_ = 0; // 2
    public int get_flag_ = 0; // 3

    public AccumConsumeRecord() {
    }

    public AccumConsumeRecord(AccumConsumeRecord src) {
        Clone(src);
    }

    /// <summary>
    /// All three fields are value types, so plain assignment gives a fully independent copy.
    /// </summary>
    public void Clone(AccumConsumeRecord src) {
        business_id_ = src.business_id_;
        consume_money_ = src.consume_money_;
        get_flag_ = src.get_flag_;
    }

    /// <summary>
    /// Fields missing from the input keep their current values rather than being reset to 0.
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
                // A consume amount sent as I32 instead of I64 is skipped, not widened, so
                // consume_money_ stays unchanged.
                if (field.Type == TType.I64) {
                    consume_money_ = iprot.ReadI64();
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
    /// Writes all three fields, zeros included; each ID and type here must match the case in Read,
    /// or the receiver skips the field.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("AccumConsumeRecord");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "business_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(business_id_);
        oprot.WriteFieldEnd();
        field.Name = "consume_money_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(consume_money_);
        oprot.WriteFieldEnd();
        field.Name = "get_flag_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(get_flag_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// For example, "AccumConsumeRecord(business_id_: 7,consume_money_: 100,get_flag_: 1)".
    /// </summary>
    override public string ToString() {
        StringBuilder __sb = new StringBuilder("AccumConsumeRecord(");
        __sb.Append("business_id_: ");
        __sb.Append(this.business_id_);
        __sb.Append(",consume_money_: ");
        __sb.Append(this.consume_money_);
        __sb.Append(",get_flag_: ");
        __sb.Append(this.get_flag_);
        __sb.Append(")");
        return __sb.ToString();
    }

};
