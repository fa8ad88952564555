/*
 * Holds the Thrift message bodies of the version check and of three requests and answers that
 * carry no fields. Each is a TBase that copies itself through Clone and moves through any
 * TProtocol with Read and Write. Read walks the fields until the Stop marker and keeps a field
 * only when both its ID and its wire type match. It skips anything else, so unknown or mistyped
 * fields are passed over without error. Write puts every field down in ID order and ends with the
 * Stop marker. Read never resets fields, so a field missing from the input keeps the value the
 * object held before.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

public class MessageVersionCheckRequest : TBase
{
    /// <summary>
    /// Field ID 1 on the wire, an I32; it stays 0 on a new object when the sender leaves it out.
    /// </summary>
    public int version_ = 0;

    public MessageVersionCheckRequest()
    {
    }

    public MessageVersionCheckRequest(MessageVersionCheckRequest src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the single int field; src must not be null.
    /// </summary>
    public void Clone(MessageVersionCheckRequest src)
    {
        version_ = src.version_;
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
            // The field ID the sender wrote, not the field's name, decides which member a value
            // lands in.
            switch (field.ID)
            {
                case 1:
                    // A field 1 of any other wire type is skipped, not converted, and version_
                    // keeps its earlier value.
                    if (field.Type == TType.I32) {
                        version_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("MessageVersionCheckRequest");
        oprot.WriteStructBegin(struc);
        // Name matters only to protocols that send names; a binary protocol sends only the type
        // and ID.
        TField field = new TField();
        field.Name = "version_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(version_);
        oprot.WriteFieldEnd();
        // The Stop marker is what ends the reader's field loop; without it Read would run on into
        // the bytes that follow.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The answer to the version check: result_ 0 when the client's message version is the server's, and the server's version.
/// </summary>
public class MessageVersionCheckRespone : TBase
{
    public int result_ = 0;
    public int version_ = 0;

    public MessageVersionCheckRespone()
    {
    }

    public MessageVersionCheckRespone(MessageVersionCheckRespone src)
    {
        Clone(src);
    }

    public void Clone(MessageVersionCheckRespone src)
    {
        // Both fields are plain int copies.
        result_ = src.result_;
        version_ = src.version_;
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
                    if (field.Type == TType.I32) {
                        result_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Field 2 carries version_; the IDs must stay 1 and 2 on both sides, or the values
                // swap or are skipped.
                case 2:
                    if (field.Type == TType.I32) {
                        version_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("MessageVersionCheckRespone");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "result_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(result_);
        oprot.WriteFieldEnd();
        // The same TField is reused for the second field, so name, type and ID are all set again
        // before WriteFieldBegin.
        field.Name = "version_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(version_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A request with no fields: its whole body on the wire is the struct frame and the Stop marker.
/// </summary>
public class RequestServersList : TBase
{
    public RequestServersList()
    {
    }

    public RequestServersList(RequestServersList src)
    {
        Clone(src);
    }

    public void Clone(RequestServersList src)
    {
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
            // With no known IDs, every field a sender adds is skipped, and the object is left
            // unchanged.
            switch (field.ID)
            {
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes only the empty struct and the Stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("RequestServersList");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// No fields either; Read and Write behave exactly as in RequestServersList.
/// </summary>
public class ValiLogin : TBase
{
    public ValiLogin()
    {
    }

    public ValiLogin(ValiLogin src)
    {
        Clone(src);
    }

    public void Clone(ValiLogin src)
    {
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
        TStruct struc = new TStruct("ValiLogin");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// No fields; its body on the wire is just the Stop marker.
/// </summary>
public class ValiLoginRsp : TBase
{
    public ValiLoginRsp()
    {
    }

    public ValiLoginRsp(ValiLoginRsp src)
    {
        Clone(src);
    }

    public void Clone(ValiLoginRsp src)
    {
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
        TStruct struc = new TStruct("ValiLoginRsp");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
