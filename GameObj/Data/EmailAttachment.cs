/*
 * Defines mail attachments as Thrift structs: a list of items, each made of four numbers. Each
 * type deep-copies through Clone, reads by walking tagged fields until the stop marker, and writes
 * the same field ids back. As a result, Read on Write's output restores equal values.
 * EmailAttachment hands the copying, reading and writing of each element to EmailAttachmentItem.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// An attachment of a mail: its type (0 item, 1 equipment, 2 talent, 3 gift, 4 gold, 5 hero, 6 pet), class id (a hero's card number), attribute (quality, a talent's level) and count.
/// </summary>
public class EmailAttachmentItem : TBase
{
    /// <summary>
    /// Field id 1 on the wire, sent as one signed byte; the other three are 32-bit integers with
    /// ids 2 to 4.
    /// </summary>
    public sbyte item_type_ = 0;
    public int class_id_ = 0;
    public int attr_ = 0;
    public int count_ = 0;

    public EmailAttachmentItem()
    {
    }

    public EmailAttachmentItem(EmailAttachmentItem src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all four values; they are value types, so the copy shares nothing with src.
    /// </summary>
    public void Clone(EmailAttachmentItem src)
    {
        item_type_ = src.item_type_;
        class_id_ = src.class_id_;
        attr_ = src.attr_;
        count_ = src.count_;
    }

    /// <summary>
    /// A field that never arrives keeps its current value, so reading into a reused object leaves
    /// old values for absent ids.
    /// </summary>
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
                    // A matching id with the wrong wire type is skipped, not converted: a field 1
                    // sent as I32 leaves item_type_ unchanged.
                    if (field.Type == TType.Byte) {
                        item_type_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        class_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        attr_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown ids are skipped whole, so a stream carrying extra fields still parses.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes all four fields on every call, defaults included, then the stop marker that ends
    /// Read's loop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("EmailAttachmentItem");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "item_type_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(item_type_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "attr_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(attr_);
        oprot.WriteFieldEnd();
        field.Name = "count_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(count_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The attachments of a mail.
/// </summary>
public class EmailAttachment : TBase
{
    public List<EmailAttachmentItem> attachment_list_ = new List<EmailAttachmentItem>();

    public EmailAttachment()
    {
    }

    public EmailAttachment(EmailAttachment src)
    {
        Clone(src);
    }

    /// <summary>
    /// Builds a new list and a new item for each source entry, so later edits on either side don't
    /// reach the other; src and its list must not be null.
    /// </summary>
    public void Clone(EmailAttachment src)
    {
        attachment_list_ = new List<EmailAttachmentItem>();
        for(int __idx_1 = 0; __idx_1 < src.attachment_list_.Count; __idx_1++)
        {
            EmailAttachmentItem __elem_1;
            __elem_1 = new EmailAttachmentItem();
            __elem_1.Clone(src.attachment_list_[__idx_1]);
            attachment_list_.Add(__elem_1);
        }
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
                    // A list that arrives replaces the whole current one instead of appending.
                    // Each element is read in place from the same protocol, so element framing
                    // must nest inside the list framing.
                    if (field.Type == TType.List) {
                        attachment_list_ = new List<EmailAttachmentItem>();
                        TList _list_2 = iprot.ReadListBegin();
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            EmailAttachmentItem _elem_2;
                            _elem_2 = new EmailAttachmentItem();
                            _elem_2.Read(iprot);
                            attachment_list_.Add(_elem_2);
                        }
                        iprot.ReadListEnd();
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
        TStruct struc = new TStruct("EmailAttachment");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null list is left out entirely, and a reader then keeps whatever list it already
        // holds.
        if (attachment_list_ != null) {
            field.Name = "attachment_list_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header announces struct elements and their count, and exactly that many element
            // structs must follow.
            oprot.WriteListBegin(new TList(TType.Struct, attachment_list_.Count));
            for(int __idx_3 = 0; __idx_3 < attachment_list_.Count; __idx_3++)
            {
                attachment_list_[__idx_3].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
