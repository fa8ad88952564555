/*
 * Holds a timestamp, a day count and a claimed flag. It copies them, or encodes and decodes them
 * as a Thrift struct with field IDs 1 to 3. Read changes only the fields that arrive with the
 * expected type; Write always sends all three.
 */
using System;
using System.Text;
using Thrift.Protocol;

public class RechargeCardData : TBase, TAbstractBase {
    /// <summary>
    /// Stored as a 64-bit value and sent as I64; the code places no limit on its range.
    /// </summary>
    public long time_ = 0; // 1
    public int day_ = 0; // 2
    /// <summary>
    /// Defaults to false, which is also what Write sends for a fresh instance.
    /// </summary>
    public bool is_get_ = false; // 3

    public RechargeCardData() {
    }

    public RechargeCardData(RechargeCardData src) {
        Clone(src);
    }

    /// <summary>
    /// All three fields are value types, so assignment yields an independent copy.
    /// </summary>
    public void Clone(RechargeCardData src) {
        time_ = src.time_;
        day_ = src.day_;
        is_get_ = src.is_get_;
    }

    /// <summary>
    /// A missing field leaves its current value in place, so decoding into a fresh object gives 0,
    /// 0 and false for anything not sent.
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
                if (field.Type == TType.I64) {
                    time_ = iprot.ReadI64();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == TType.I32) {
                    day_ = iprot.ReadI32();
                } else {
                    TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                // A non-Bool value for field 3 is skipped rather than interpreted, so is_get_
                // stays unchanged.
                if (field.Type == TType.Bool) {
                    is_get_ = iprot.ReadBool();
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
    /// The field IDs and types here must match the cases in Read, or the receiver skips the value.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("RechargeCardData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "time_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(time_);
        oprot.WriteFieldEnd();
        field.Name = "day_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(day_);
        oprot.WriteFieldEnd();
        field.Name = "is_get_";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(is_get_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// For example, "RechargeCardData(time_: 1000,day_: 3,is_get_: True)"; StringBuilder writes
    /// bool values as True or False.
    /// </summary>
    override public string ToString() {
        StringBuilder __sb = new StringBuilder("RechargeCardData(");
        __sb.Append("time_: ");
        __sb.Append(this.time_);
        __sb.Append(",day_: ");
        __sb.Append(this.day_);
        __sb.Append(",is_get_: ");
        __sb.Append(this.is_get_);
        __sb.Append(")");
        return __sb.ToString();
    }

};
