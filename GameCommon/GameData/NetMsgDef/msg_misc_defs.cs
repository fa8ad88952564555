/*
 * Defines Thrift message structs for email notices and lists, empty result acknowledgements, a
 * first-clear mission log record, a map of business payloads keyed by short id, a daily player
 * refresh and talent level-up requests. Every struct follows one pattern: public fields with
 * defaults, a copy constructor that hands off to Clone, a Read that walks tagged fields until the
 * Stop marker, and a Write that emits the same field IDs and wire types that Read accepts. Nested
 * structs and list elements are handled by calling their own Read and Write on the same protocol,
 * so a whole tree is encoded or decoded in one pass. Field IDs and types are the contract between
 * peers: changing one on the write side alone makes the reader skip that field.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

public class InformReceiveEmailBC : TBase
{
    /// <summary>
    /// Field ID 1 on the wire, sent as a 32-bit integer; stays 0 on a fresh instance if the
    /// incoming message omits it.
    /// </summary>
    public int common_email_id_ = 0;

    public InformReceiveEmailBC()
    {
    }

    /// <summary>
    /// Field initializers run before this body, so Clone always writes into an instance whose
    /// defaults are already set.
    /// </summary>
    public InformReceiveEmailBC(InformReceiveEmailBC src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies every field from src; src must not be null, since its field is read without a check.
    /// </summary>
    public void Clone(InformReceiveEmailBC src)
    {
        common_email_id_ = src.common_email_id_;
    }

    /// <summary>
    /// Reads fields one at a time until the protocol returns a Stop field. Unknown IDs are skipped,
    /// and so is field 1 if it arrives with any type other than I32: a field 1 sent as I64, for
    /// example, is passed over and common_email_id_ keeps its prior value. Read never resets fields
    /// first, so anything absent from the stream keeps what the instance held before.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // The Stop field is the only way out of this loop.
            if (field.Type == TType.Stop)
            {
                break;
            }
            // Dispatch is by numeric field ID only; the field name on the wire plays no part in
            // reading.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        common_email_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    // Skip consumes the whole value of the unhandled field, nested containers
                    // included, so the next ReadFieldBegin starts at a field boundary.
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Called after every field, whether it was read or skipped, to keep the protocol's
            // framing in step.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes field 1 unconditionally, then the Stop marker that ends the reader's loop; the IDs
    /// and types here must match the cases in Read.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("InformReceiveEmailBC");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "common_email_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(common_email_id_);
        oprot.WriteFieldEnd();
        // Without this Stop marker the reader would go on treating the following bytes as more
        // field headers.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

public class SendEmailInfoResult : TBase
{
    public SendEmailInfoResult()
    {
    }

    public SendEmailInfoResult(SendEmailInfoResult src)
    {
        Clone(src);
    }

    /// <summary>
    /// Nothing to copy, since the struct declares no fields.
    /// </summary>
    public void Clone(SendEmailInfoResult src)
    {
    }

    /// <summary>
    /// With no handled IDs, every incoming field is skipped, so a peer that does send fields here
    /// still decodes without error.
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
        TStruct struc = new TStruct("SendEmailInfoResult");
        oprot.WriteStructBegin(struc);
        // Only the Stop marker is written: the message carries no payload, so its arrival is the
        // whole signal.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

public class EmailInfoListData : TBase
{
    /// <summary>
    /// Starts as an empty list; Read clears and refills this same list object rather than replacing
    /// it, so code holding a reference to it sees the new contents.
    /// </summary>
    public List<EmailInfo> email_datas_ = new List<EmailInfo>();

    public EmailInfoListData()
    {
    }

    public EmailInfoListData(EmailInfoListData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: existing elements are dropped, then each source element becomes a new EmailInfo
    /// filled through its own Clone, so the two lists never share EmailInfo objects.
    /// </summary>
    public void Clone(EmailInfoListData src)
    {
        email_datas_.Clear();
        for (int _i = 0; _i < src.email_datas_.Count; ++_i)
        {
            EmailInfo _elem = new EmailInfo();
            _elem.Clone(src.email_datas_[_i]);
            email_datas_.Add(_elem);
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
                    // Accepted only when the wire type is List; each element is decoded as an
                    // EmailInfo struct, in the order sent.
                    if (field.Type == TType.List) {
                        email_datas_.Clear();
                        TList _list = iprot.ReadListBegin();
                        // The loop count comes from the list header; a count of 0 leaves
                        // email_datas_ empty, since it was cleared just above.
                        for (int _i = 0; _i < _list.Count; ++_i)
                        {
                            EmailInfo _elem = new EmailInfo();
                            _elem.Read(iprot);
                            email_datas_.Add(_elem);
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
        TStruct struc = new TStruct("EmailInfoListData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null list is left out entirely rather than written as empty; the reader then sees no
        // field 1 and keeps its existing list.
        if (email_datas_ != null) {
            field.Name = "email_datas_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The header declares Struct elements and the count, so the count must equal the
            // number of element writes in the loop below.
            oprot.WriteListBegin(new TList(TType.Struct, email_datas_.Count));
            foreach (EmailInfo _iter in email_datas_)
            {
                _iter.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

public class AddOrUpdateEmail : TBase
{
    /// <summary>
    /// Always allocated here; Clone and Read write into this object rather than replacing it, so
    /// both rely on it being non-null.
    /// </summary>
    public EmailInfo email_info_ = new EmailInfo();

    public AddOrUpdateEmail()
    {
    }

    public AddOrUpdateEmail(AddOrUpdateEmail src)
    {
        Clone(src);
    }

    public void Clone(AddOrUpdateEmail src)
    {
        // Copies into the existing email_info_, so this instance keeps its own object instead of
        // pointing at src's.
        email_info_.Clone(src.email_info_);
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
                    if (field.Type == TType.Struct) {
                        // Decodes into the existing object instead of allocating a new one.
                        email_info_.Read(iprot);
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
        TStruct struc = new TStruct("AddOrUpdateEmail");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Omitted when null; a reader then keeps whatever its own email_info_ held.
        if (email_info_ != null) {
            field.Name = "email_info_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            email_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

public class GetEmailInfoBodyDataRsp : TBase
{
    public int email_id_ = 0;
    /// <summary>
    /// Defaults to an empty string rather than null, so Write sends field 2 unless the value is set
    /// to null explicitly.
    /// </summary>
    public string email_text_ = "";
    /// <summary>
    /// Reused by Clone and Read, which fill this existing object.
    /// </summary>
    public EmailAttachment attachment_data_ = new EmailAttachment();

    public GetEmailInfoBodyDataRsp()
    {
    }

    public GetEmailInfoBodyDataRsp(GetEmailInfoBodyDataRsp src)
    {
        Clone(src);
    }

    public void Clone(GetEmailInfoBodyDataRsp src)
    {
        email_id_ = src.email_id_;
        // Copying the reference is enough because .NET strings are immutable.
        email_text_ = src.email_text_;
        attachment_data_.Clone(src.attachment_data_);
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
            // Field 1 must be I32, field 2 String and field 3 Struct; any other pairing of ID and
            // type is skipped.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        email_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        email_text_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Struct) {
                        attachment_data_.Read(iprot);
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
        TStruct struc = new TStruct("GetEmailInfoBodyDataRsp");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "email_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(email_id_);
        oprot.WriteFieldEnd();
        // Field 1 above is written unconditionally because an int cannot be null; fields 2 and 3
        // are written only when non-null.
        if (email_text_ != null) {
            field.Name = "email_text_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(email_text_);
            oprot.WriteFieldEnd();
        }
        if (attachment_data_ != null) {
            field.Name = "attachment_data_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            attachment_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

public class DeleteEmailInfoDataResponse : TBase
{
    public DeleteEmailInfoDataResponse()
    {
    }

    public DeleteEmailInfoDataResponse(DeleteEmailInfoDataResponse src)
    {
        Clone(src);
    }

    public void Clone(DeleteEmailInfoDataResponse src)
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
        TStruct struc = new TStruct("DeleteEmailInfoDataResponse");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

public class LogFirstPassMissionInfo : TBase
{
    /// <summary>
    /// The only 64-bit field of this record.
    /// </summary>
    public long account_id_ = 0L;
    public int channel_id_ = 0;
    /// <summary>
    /// Travels as a 16-bit value, so it holds -32768 to 32767; if a sender encodes it as I32, Read
    /// skips it and the old value stays.
    /// </summary>
    public short scene_no_ = 0;
    public int level_ = 0;
    public int total_fight_point_ = 0;
    public int max_fight_point_ = 0;
    /// <summary>
    /// Also 16-bit, with the same range and the same skip-on-mismatch behaviour as scene_no_.
    /// </summary>
    public short dead_count_ = 0;
    /// <summary>
    /// The only reference-typed field, and so the only one Write can leave out.
    /// </summary>
    public string memo_str_ = "";

    public LogFirstPassMissionInfo()
    {
    }

    public LogFirstPassMissionInfo(LogFirstPassMissionInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies all eight fields; each is a value type or an immutable string, so the copy shares
    /// nothing mutable with src.
    /// </summary>
    public void Clone(LogFirstPassMissionInfo src)
    {
        account_id_ = src.account_id_;
        channel_id_ = src.channel_id_;
        scene_no_ = src.scene_no_;
        level_ = src.level_;
        total_fight_point_ = src.total_fight_point_;
        max_fight_point_ = src.max_fight_point_;
        dead_count_ = src.dead_count_;
        memo_str_ = src.memo_str_;
    }

    /// <summary>
    /// Eight cases, IDs 1 to 8, each guarded by the type Write uses for it: an I16 under ID 3 is
    /// stored in scene_no_, while the same ID arriving as I32 is skipped and scene_no_ keeps its
    /// previous value.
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
                    if (field.Type == TType.I64) {
                        account_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        channel_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I16) {
                        scene_no_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        level_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        total_fight_point_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        max_fight_point_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I16) {
                        dead_count_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.String) {
                        memo_str_ = iprot.ReadString();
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
    /// Writes IDs 1 to 8 in ascending order, reusing one TField and overwriting its name, type and
    /// ID before each WriteFieldBegin.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("LogFirstPassMissionInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        field.Name = "channel_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(channel_id_);
        oprot.WriteFieldEnd();
        field.Name = "scene_no_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(scene_no_);
        oprot.WriteFieldEnd();
        field.Name = "level_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(level_);
        oprot.WriteFieldEnd();
        field.Name = "total_fight_point_";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(total_fight_point_);
        oprot.WriteFieldEnd();
        field.Name = "max_fight_point_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(max_fight_point_);
        oprot.WriteFieldEnd();
        field.Name = "dead_count_";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(dead_count_);
        oprot.WriteFieldEnd();
        // Omitted only when null; an empty string is still written.
        if (memo_str_ != null) {
            field.Name = "memo_str_";
            field.Type = TType.String;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(memo_str_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Business data by business id, each value a serialized struct of its own.
/// </summary>
public class UpdateBusinessSG : TBase
{
    /// <summary>
    /// Clone and Read call Reset with the incoming entry count before adding entries.
    /// </summary>
    public Map<short, TBinaryData> data_ = new Map<short, TBinaryData>(0);

    public UpdateBusinessSG()
    {
    }

    public UpdateBusinessSG(UpdateBusinessSG src)
    {
        Clone(src);
    }

    /// <summary>
    /// Reset with src's count, then every value is copied into a fresh TBinaryData, so the two maps
    /// never hold the same value object.
    /// </summary>
    public void Clone(UpdateBusinessSG src)
    {
        data_.Reset(src.data_.Count);
        // Walks src's entries through the map's enumerator; keys are short values and are copied
        // as they are.
        for (Map<short, TBinaryData>.Enumerator _i = src.data_.GetEnumerator(); _i.MoveNext(); )
        {
            TBinaryData _value = new TBinaryData();
            _value.Clone(_i.Current.Value);
            data_[_i.Current.Key] = _value;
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
                    // Keys are read as I16 and values as raw binary, matching the TMap(I16,
                    // String, count) header that Write produces; Thrift carries binary data under
                    // the String wire type.
                    if (field.Type == TType.Map) {
                        TMap _map = iprot.ReadMapBegin();
                        // Reset receives the count from the map header before any entry is added.
                        data_.Reset(_map.Count);
                        for (int _i = 0; _i < _map.Count; ++_i)
                        {
                            short _key = 0;
                            TBinaryData _value = new TBinaryData();
                            // Each entry is read key first, then value; this order must mirror
                            // Write.
                            _key = iprot.ReadI16();
                            byte[] _bin1 = iprot.ReadBinary();
                            // The value wraps the whole byte array just read, from offset 0 to its
                            // length.
                            _value.Reset(_bin1, 0, _bin1.Length);
                            data_[_key] = _value;
                        }
                        iprot.ReadMapEnd();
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
        TStruct struc = new TStruct("UpdateBusinessSG");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (data_ != null) {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The value type is declared as String because binary data shares that wire type; the
            // count must equal the number of entries written below.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.String, data_.Count));
            foreach (KeyValuePair<short, TBinaryData> _iter in data_)
            {
                oprot.WriteI16(_iter.Key);
                // The buffer is handed over together with ReadPos and Size rather than as a bare
                // array; on the reading side whatever arrives is wrapped whole, starting at offset
                // 0.
                oprot.WriteBinary(_iter.Value.GetBuffer(), _iter.Value.ReadPos, _iter.Value.Size);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

public class PlayerDailyUpdateInfo : TBase
{
    /// <summary>
    /// Always allocated; Clone and Read fill this instance instead of replacing it.
    /// </summary>
    public FullPlayerInfo player_info_ = new FullPlayerInfo();

    public PlayerDailyUpdateInfo()
    {
    }

    public PlayerDailyUpdateInfo(PlayerDailyUpdateInfo src)
    {
        Clone(src);
    }

    public void Clone(PlayerDailyUpdateInfo src)
    {
        player_info_.Clone(src.player_info_);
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
                    if (field.Type == TType.Struct) {
                        player_info_.Read(iprot);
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
        TStruct struc = new TStruct("PlayerDailyUpdateInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Left out when null, in which case a reader keeps its own player_info_.
        if (player_info_ != null) {
            field.Name = "player_info_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            player_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A talent item by its guid and the guid of its owner (a servant, or 0 in the bag).
/// </summary>
public class TalentMark : TBase
{
    public long guid_ = 0L;
    /// <summary>
    /// Both ids are 64-bit and always written, so an owner_ of 0 travels as an explicit 0 rather
    /// than being omitted.
    /// </summary>
    public long owner_ = 0L;

    public TalentMark()
    {
    }

    public TalentMark(TalentMark src)
    {
        Clone(src);
    }

    public void Clone(TalentMark src)
    {
        guid_ = src.guid_;
        owner_ = src.owner_;
    }

    /// <summary>
    /// Used both for a standalone TalentMark and for each element of TalentLevelUpInfo's list and
    /// its single talent_ field.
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
                    if (field.Type == TType.I64) {
                        guid_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        owner_ = iprot.ReadI64();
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
        TStruct struc = new TStruct("TalentMark");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "guid_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(guid_);
        oprot.WriteFieldEnd();
        field.Name = "owner_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(owner_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Levels up a talent by feeding it the talents listed.
/// </summary>
public class TalentLevelUpInfo : TBase
{
    public int scene_id_ = 0;
    public long player_id_ = 0L;
    /// <summary>
    /// Filled in place by Clone and Read rather than replaced.
    /// </summary>
    public TalentMark talent_ = new TalentMark();
    /// <summary>
    /// Unlike EmailInfoListData, Clone and Read assign a new list here instead of clearing the old
    /// one, so a reference to the previous list taken earlier keeps the previous contents.
    /// </summary>
    public List<TalentMark> need_talents_ = new List<TalentMark>();

    public TalentLevelUpInfo()
    {
    }

    public TalentLevelUpInfo(TalentLevelUpInfo src)
    {
        Clone(src);
    }

    public void Clone(TalentLevelUpInfo src)
    {
        scene_id_ = src.scene_id_;
        player_id_ = src.player_id_;
        talent_.Clone(src.talent_);
        // A new list object is created on each call; each element is a new TalentMark copied
        // through its Clone.
        need_talents_ = new List<TalentMark>();
        for(int __idx_1 = 0; __idx_1 < src.need_talents_.Count; __idx_1++)
        {
            TalentMark __elem_1;
            __elem_1 = new TalentMark();
            __elem_1.Clone(src.need_talents_[__idx_1]);
            need_talents_.Add(__elem_1);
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
                    if (field.Type == TType.I32) {
                        scene_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I64) {
                        player_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Struct) {
                        talent_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.List) {
                        // Replaced only when field 4 arrives as a List; if the field is missing or
                        // carries another type, the previous list is kept.
                        need_talents_ = new List<TalentMark>();
                        TList _list_2 = iprot.ReadListBegin();
                        // A header count of 3, for example, produces three TalentMark objects,
                        // each decoded by TalentMark.Read in the order sent.
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            TalentMark _elem_2;
                            _elem_2 = new TalentMark();
                            _elem_2.Read(iprot);
                            need_talents_.Add(_elem_2);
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

    /// <summary>
    /// Writes scene_id_ and player_id_ always, then talent_ and need_talents_ only when non-null;
    /// an empty list is still written, with count 0.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TalentLevelUpInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "scene_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(scene_id_);
        oprot.WriteFieldEnd();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        if (talent_ != null) {
            field.Name = "talent_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            talent_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (need_talents_ != null) {
            field.Name = "need_talents_";
            field.Type = TType.List;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            // Elements are declared as Struct, matching what Read decodes for each entry.
            oprot.WriteListBegin(new TList(TType.Struct, need_talents_.Count));
            for(int __idx_3 = 0; __idx_3 < need_talents_.Count; __idx_3++)
            {
                need_talents_[__idx_3].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
