/*
 * Defines four Thrift-encoded messages keyed by a business_id_: one to open a business with a type
 * and an opaque binary payload, one to remove it, one to close it, and a close request that also
 * carries ws_link_id_. Each Read walks field headers until Stop and skips unknown IDs or
 * mismatched types. Each Write always emits the numeric fields. RemoveBusinessWS and
 * CloseBusinessWD have the same field layout and differ only in the struct name passed to TStruct.
 */
using Thrift.Protocol;
using Thrift.Transport;


/// <summary>
/// 打开指定业务
/// </summary>
public class OpenBusinessWS : TBase
{
    public OpenBusinessWS()
    {
    }

    public OpenBusinessWS(OpenBusinessWS src)
    {
        Clone(src);
    }

    /// <summary>
    /// business_id_ travels as I32 under ID 1, business_type_ as I16 under ID 2, and serialize_data
    /// as binary under ID 3.
    /// </summary>
    public int business_id_ = 0;
    public short business_type_ = 0;
    /// <summary>
    /// The payload buffer is created at construction and is expected to stay non-null, since Clone
    /// and Read call methods on it directly.
    /// </summary>
    public TBinaryData serialize_data = new TBinaryData();

    /// <summary>
    /// Copies the two IDs and hands the payload to TBinaryData.Clone on this instance's existing
    /// buffer object. Both this.serialize_data and src.serialize_data must be non-null.
    /// </summary>
    public void Clone(OpenBusinessWS src)
    {
        this.business_id_ = src.business_id_;
        this.business_type_ = src.business_type_;
        this.serialize_data.Clone(src.serialize_data);
    }

    public virtual void Read(TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32)
                    {
                        this.business_id_ = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 2:
                    if (field.Type == TType.I16)
                    {
                        this.business_type_ = iprot.ReadI16();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 3:
                    // Thrift binary values carry the String type tag on the wire, which is why a
                    // binary payload is matched against TType.String.
                    if (field.Type == TType.String)
                    {
                        byte[] tmp = iprot.ReadBinary();
                        // Passes the whole received array to Reset, starting at offset 0 with its
                        // full length; a 12-byte payload becomes Reset(tmp, 0, 12).
                        this.serialize_data.Reset(tmp, 0, tmp.Length);
                    }
                    else
                    {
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
        TStruct struc = new TStruct("OpenBusinessWS");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "business_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(business_id_);
        oprot.WriteFieldEnd();
        field.Name = "business_type_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(business_type_);
        oprot.WriteFieldEnd();
        // serialize_data starts non-null, so field 3 is left out only if the field has been set to
        // null.
        if (serialize_data != null)
        {
            field.Name = "serialize_data";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            // Writes the span of the buffer that starts at ReadPos and is Size bytes long, as
            // passed to WriteBinary, rather than the whole backing array.
            oprot.WriteBinary(serialize_data.GetBuffer(), serialize_data.ReadPos, serialize_data.Size);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("OpenBusinessWS(");
        __sb.Append("business_id_: ");
        __sb.Append(this.business_id_);
        __sb.Append(",business_type_: ");
        __sb.Append(this.business_type_);
        __sb.Append(",serialize_data: ");
        // Appends whatever TBinaryData's own ToString returns for the payload.
        __sb.Append(this.serialize_data);
        __sb.Append(")");
        return __sb.ToString();
    }

}


/// <summary>
/// 删除指定业务
/// </summary>
public class RemoveBusinessWS : TBase
{
    /// <summary>
    /// The message has only business_id_, so the default instance carries business 0.
    /// </summary>
    public RemoveBusinessWS()
    {
    }

    public RemoveBusinessWS(RemoveBusinessWS src)
    {
        Clone(src);
    }

    public int business_id_ = 0;

    public void Clone(RemoveBusinessWS src)
    {
        this.business_id_ = src.business_id_;
    }

    /// <summary>
    /// Only ID 1 with type I32 is taken, and every other field is skipped.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32)
                    {
                        this.business_id_ = iprot.ReadI32();
                    }
                    else
                    {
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
    /// ID 1 is always written, so a receiver cannot tell an explicit 0 apart from an unset value.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RemoveBusinessWS");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "business_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(business_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("RemoveBusinessWS(");
        __sb.Append("business_id_: ");
        __sb.Append(this.business_id_);
        __sb.Append(")");
        return __sb.ToString();
    }

}


/// <summary>
/// 关闭业务
/// </summary>
public class CloseBusinessWD : TBase
{
    /// <summary>
    /// The message has the same single I32 field at ID 1 as RemoveBusinessWS; only the struct name
    /// passed to TStruct differs.
    /// </summary>
    public CloseBusinessWD()
    {
    }

    public CloseBusinessWD(CloseBusinessWD src)
    {
        Clone(src);
    }

    public int business_id_ = 0;

    public void Clone(CloseBusinessWD src)
    {
        this.business_id_ = src.business_id_;
    }

    /// <summary>
    /// Reads ID 1 as I32 and skips anything else, leaving business_id_ unchanged when the field is
    /// absent.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32)
                    {
                        this.business_id_ = iprot.ReadI32();
                    }
                    else
                    {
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
    /// Always emits business_id_ as ID 1, followed by the Stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("CloseBusinessWD");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "business_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(business_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("CloseBusinessWD(");
        __sb.Append("business_id_: ");
        __sb.Append(this.business_id_);
        __sb.Append(")");
        return __sb.ToString();
    }

}


/// <summary>
/// 客户端请求关闭业务
/// </summary>
public class CloseBusinessDDReq : TBase
{
    public CloseBusinessDDReq()
    {
    }

    public CloseBusinessDDReq(CloseBusinessDDReq src)
    {
        Clone(src);
    }

    /// <summary>
    /// ws_link_id_ takes ID 1 as I64 here, which moves business_id_ to ID 2, unlike the other close
    /// and remove messages where business_id_ is ID 1.
    /// </summary>
    public long ws_link_id_ = 0L;
    public int business_id_ = 0;

    public void Clone(CloseBusinessDDReq src)
    {
        this.ws_link_id_ = src.ws_link_id_;
        this.business_id_ = src.business_id_;
    }

    /// <summary>
    /// Checks each ID against its own type, I64 for 1 and I32 for 2. A swapped or mistyped field is
    /// skipped rather than truncated or widened.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I64)
                    {
                        this.ws_link_id_ = iprot.ReadI64();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;

                case 2:
                    if (field.Type == TType.I32)
                    {
                        this.business_id_ = iprot.ReadI32();
                    }
                    else
                    {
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
    /// Writes ws_link_id_ and then business_id_ unconditionally, so both fields are always present
    /// on the wire.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("CloseBusinessDDReq");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ws_link_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ws_link_id_);
        oprot.WriteFieldEnd();
        field.Name = "business_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(business_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Produces "CloseBusinessDDReq(ws_link_id_: ...,business_id_: ...)" from the two stored
    /// values.
    /// </summary>
    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("CloseBusinessDDReq(");
        __sb.Append("ws_link_id_: ");
        __sb.Append(this.ws_link_id_);
        __sb.Append(",business_id_: ");
        __sb.Append(this.business_id_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
