/*
 * Holds one talent ID and carries it over a Thrift protocol. Write emits it as field 1, a 32-bit
 * integer, followed by the stop marker. Read consumes fields until that marker, so one instance's
 * Write can be read back by another's Read.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A talent position a servant has opened: the talent learned there.
/// </summary>
public class TalentPosData : TBase
{
    /// <summary>
    /// Starts at 0 and keeps its current value whenever Read meets no field 1 of type I32.
    /// </summary>
    public int talent_id_ = 0;

    public TalentPosData()
    {
    }

    public TalentPosData(TalentPosData src)
    {
        Clone(src);
    }

    public void Clone(TalentPosData src)
    {
        talent_id_ = src.talent_id_;
    }

    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // A field 1 of any other type is skipped whole, so the stream stays aligned
                    // and talent_id_ is left unchanged.
                    if (field.Type == TType.I32) {
                        talent_id_ = iprot.ReadI32();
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

    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TalentPosData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "talent_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(talent_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
