/*
 * Defines the Thrift structs carried in the login exchange (login and logout, role creation and
 * deletion, first-servant choice, random-name generation), each copied with Clone and encoded or
 * decoded with Write and Read on a TProtocol. Every Write emits a struct header, then each field
 * tagged with a numeric ID and wire type, then a stop marker. Every Read loops over incoming
 * fields until that stop marker, keeps a field only when both its ID and its type match, and skips
 * anything else. Write on one side and Read on the other must agree on every ID and type for a
 * value to cross.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A client's login to the game server: the account and its password (plain, as the game sends it) and the device.
/// </summary>
public class LoginRequest : TBase
{
    /// <summary>
    /// Sent as field 1 (I32) and written unconditionally, so the receiver always gets a value, even
    /// 0.
    /// </summary>
    public int platform_id_ = 0;
    public string account_name_ = "";
    public string account_password_ = "";
    public string device_model_ = "";
    public string device_id_ = "";
    public string bundle_name_ = "";
    /// <summary>
    /// Field 7 (Bool), written unconditionally; a reader that never sees field 7 keeps whatever
    /// value it held before Read, which is false on a fresh instance.
    /// </summary>
    public bool is_relogin_ = false;

    public LoginRequest()
    {
    }

    /// <summary>
    /// Copy constructor; builds an empty instance and then overwrites every field through Clone, so
    /// src must not be null.
    /// </summary>
    public LoginRequest(LoginRequest src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies every field. The string references are shared, which is harmless because .NET strings
    /// are immutable.
    /// </summary>
    public void Clone(LoginRequest src)
    {
        platform_id_ = src.platform_id_;
        account_name_ = src.account_name_;
        account_password_ = src.account_password_;
        device_model_ = src.device_model_;
        device_id_ = src.device_id_;
        bundle_name_ = src.bundle_name_;
        is_relogin_ = src.is_relogin_;
    }

    /// <summary>
    /// Fills this instance from the stream. A field absent from the stream is not reset, so
    /// decoding into a reused instance can leave values from an earlier message; decode into a
    /// fresh instance to get the declared defaults.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // The sender's WriteFieldStop produces this marker, and it is the only way out of the
            // loop.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // The ID alone is not trusted. For example, if field 1 arrives as a String, it
                    // is skipped and platform_id_ keeps its old value rather than being misread as
                    // an integer.
                    if (field.Type == TType.I32) {
                        platform_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        account_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        account_password_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.String) {
                        device_model_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.String) {
                        device_id_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.String) {
                        bundle_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.Bool) {
                        is_relogin_ = iprot.ReadBool();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown IDs are consumed and dropped, so a sender with extra fields can still
                // talk to this reader.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Each field must be closed before the next ReadFieldBegin, matching the WriteFieldEnd
            // on the writing side.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ID order 1 to 7. The four numeric and bool fields are always written;
    /// strings are written only when non-null.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("LoginRequest");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field; its Name, Type and ID are all reset before each
        // WriteFieldBegin, so each field's header reflects only its own three assignments.
        TField field = new TField();
        field.Name = "platform_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(platform_id_);
        oprot.WriteFieldEnd();
        // A null string is left out rather than written. For example, with account_name_ null, the
        // stream carries fields 1, 3, 4, 5, 6 and 7, and a freshly built reader keeps
        // account_name_ as "".
        if (account_name_ != null) {
            field.Name = "account_name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(account_name_);
            oprot.WriteFieldEnd();
        }
        if (account_password_ != null) {
            field.Name = "account_password_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(account_password_);
            oprot.WriteFieldEnd();
        }
        if (device_model_ != null) {
            field.Name = "device_model_";
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(device_model_);
            oprot.WriteFieldEnd();
        }
        if (device_id_ != null) {
            field.Name = "device_id_";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(device_id_);
            oprot.WriteFieldEnd();
        }
        if (bundle_name_ != null) {
            field.Name = "bundle_name_";
            field.Type = TType.String;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(bundle_name_);
            oprot.WriteFieldEnd();
        }
        // Bool fields cannot be null, so is_relogin_ has no guard and is always sent.
        field.Name = "is_relogin_";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(is_relogin_);
        oprot.WriteFieldEnd();
        // Marks the end of the struct; without it the reader's loop would never see TType.Stop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The answer to a login: result_ 0 when the account and password were accepted, else 1 (no such account) or 2 (wrong password);
/// on success the account's id and its roles, as PlayerInfo, with the one it used last.
/// </summary>
public class LoginRespone : TBase
{
    /// <summary>
    /// Field 1 (I32); it is always written, so a reader of a complete message always gets the
    /// sender's code.
    /// </summary>
    public int result_ = 0;
    public long account_id_ = 0L;
    /// <summary>
    /// Starts empty rather than null, so Write sends an empty list and Clone can iterate without a
    /// null check on this side.
    /// </summary>
    public List<PlayerInfo> players_ = new List<PlayerInfo>();
    public long last_used_player_id_ = 0L;

    public LoginRespone()
    {
    }

    public LoginRespone(LoginRespone src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: the list is rebuilt and each PlayerInfo is copied into a new object, so later
    /// edits to src.players_ or its elements do not reach this instance. src.players_ must be
    /// non-null or the loop throws.
    /// </summary>
    public void Clone(LoginRespone src)
    {
        result_ = src.result_;
        account_id_ = src.account_id_;
        // The old list is replaced, not cleared, so another holder of the previous list is not
        // affected.
        players_ = new List<PlayerInfo>();
        for(int __idx_1 = 0; __idx_1 < src.players_.Count; __idx_1++)
        {
            PlayerInfo __elem_1;
            __elem_1 = new PlayerInfo();
            __elem_1.Clone(src.players_[__idx_1]);
            players_.Add(__elem_1);
        }
        last_used_player_id_ = src.last_used_player_id_;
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
                case 2:
                    if (field.Type == TType.I64) {
                        account_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.List) {
                        // Replaces any existing list only when field 3 is present with List type.
                        // With a count of 0 the result is an empty list; if the field is absent,
                        // the previous list stays.
                        players_ = new List<PlayerInfo>();
                        TList _list_2 = iprot.ReadListBegin();
                        // The loop count comes from the list header the sender wrote. For example,
                        // a header count of 2 creates two PlayerInfo objects, each filled by its
                        // own Read in stream order.
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            PlayerInfo _elem_2;
                            _elem_2 = new PlayerInfo();
                            _elem_2.Read(iprot);
                            players_.Add(_elem_2);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I64) {
                        last_used_player_id_ = iprot.ReadI64();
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
        TStruct struc = new TStruct("LoginRespone");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "result_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(result_);
        oprot.WriteFieldEnd();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        // A null players_ is omitted entirely. A fresh reader then keeps its empty list, so null
        // on the sending side arrives as empty.
        if (players_ != null) {
            field.Name = "players_";
            field.Type = TType.List;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            // The header gives the element type (Struct) and the current count, which the reader
            // uses to know how many PlayerInfo structs follow.
            oprot.WriteListBegin(new TList(TType.Struct, players_.Count));
            for(int __idx_3 = 0; __idx_3 < players_.Count; __idx_3++)
            {
                players_[__idx_3].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        // Written after the list whether or not the list was sent, so field 4 never depends on
        // players_.
        field.Name = "last_used_player_id_";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(last_used_player_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Ends the account's login on the server.
/// </summary>
public class LogoutRequest : TBase
{
    public long account_id_ = 0L;

    public LogoutRequest()
    {
    }

    public LogoutRequest(LogoutRequest src)
    {
        Clone(src);
    }

    /// <summary>
    /// Only one value field, so the copy is trivially complete.
    /// </summary>
    public void Clone(LogoutRequest src)
    {
        account_id_ = src.account_id_;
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
                    if (field.Type == TType.I64) {
                        account_id_ = iprot.ReadI64();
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
        TStruct struc = new TStruct("LogoutRequest");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Creates a role on the account with the job and name chosen.
/// </summary>
public class LoginCreatePlayerRequestCG : TBase
{
    public long account_id_ = 0L;
    /// <summary>
    /// A signed byte on the wire (TType.Byte), so only values from -128 to 127 can be carried.
    /// </summary>
    public sbyte job_ = 0;
    public string name_ = "";

    public LoginCreatePlayerRequestCG()
    {
    }

    public LoginCreatePlayerRequestCG(LoginCreatePlayerRequestCG src)
    {
        Clone(src);
    }

    public void Clone(LoginCreatePlayerRequestCG src)
    {
        account_id_ = src.account_id_;
        job_ = src.job_;
        name_ = src.name_;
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
                    if (field.Type == TType.I64) {
                        account_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // The job must arrive as a Byte. A sender that encodes it as I32 would have it
                    // skipped, leaving job_ at its prior value.
                    if (field.Type == TType.Byte) {
                        job_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String) {
                        name_ = iprot.ReadString();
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
        TStruct struc = new TStruct("LoginCreatePlayerRequestCG");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        field.Name = "job_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(job_);
        oprot.WriteFieldEnd();
        // A null name_ is omitted. A fresh reader then keeps "" as the name.
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The answer to a role creation: result_ 0 and the new role, else 3 (name taken) or 4 (no such account).
/// </summary>
public class LoginCreatePlayerResponeGC : TBase
{
    public int result_ = 0;
    /// <summary>
    /// Created up front and never set to null here, because Clone and Read both call into player_
    /// directly and would throw NullReferenceException if it were null.
    /// </summary>
    public PlayerInfo player_ = new PlayerInfo();

    public LoginCreatePlayerResponeGC()
    {
    }

    public LoginCreatePlayerResponeGC(LoginCreatePlayerResponeGC src)
    {
        Clone(src);
    }

    public void Clone(LoginCreatePlayerResponeGC src)
    {
        result_ = src.result_;
        // Copies into the existing player_ object instead of swapping in a new one, so references
        // to this instance's player_ stay valid.
        player_.Clone(src.player_);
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
                case 2:
                    if (field.Type == TType.Struct) {
                        // Decodes into the existing PlayerInfo rather than allocating one. The
                        // outer Read adds no step to clear it, so a reused message object relies
                        // on PlayerInfo.Read for what happens to fields absent from the stream.
                        player_.Read(iprot);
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
        TStruct struc = new TStruct("LoginCreatePlayerResponeGC");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "result_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(result_);
        oprot.WriteFieldEnd();
        // If player_ has been set to null by a caller, only result_ is sent and the receiver keeps
        // its own PlayerInfo.
        if (player_ != null) {
            field.Name = "player_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            player_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The first servant a new role picks, by its class id.
/// </summary>
public class LoginSelectFirstServantRequestCG : TBase
{
    public long account_id_ = 0L;
    public long player_id_ = 0L;
    /// <summary>
    /// Field 3 as I16, so class ids must fit in -32768 to 32767.
    /// </summary>
    public short class_id_ = 0;

    public LoginSelectFirstServantRequestCG()
    {
    }

    public LoginSelectFirstServantRequestCG(LoginSelectFirstServantRequestCG src)
    {
        Clone(src);
    }

    public void Clone(LoginSelectFirstServantRequestCG src)
    {
        account_id_ = src.account_id_;
        player_id_ = src.player_id_;
        class_id_ = src.class_id_;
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
                    if (field.Type == TType.I64) {
                        account_id_ = iprot.ReadI64();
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
                    // Requires I16 exactly. A class id sent with any other type is skipped and
                    // class_id_ keeps its prior value, 0 on a fresh instance.
                    if (field.Type == TType.I16) {
                        class_id_ = iprot.ReadI16();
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
        TStruct struc = new TStruct("LoginSelectFirstServantRequestCG");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 2;
        // The three fields are value types and are written unconditionally, so the message always
        // has fields 1, 2 and 3 before the stop marker.
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The answer to the first servant's choice: result_ 0 when taken, and the class id.
/// </summary>
public class LoginSelectFirstServantResponeGC : TBase
{
    public int result_ = 0;
    /// <summary>
    /// Echoes the class id back as I16 field 2, next to result_ in field 1.
    /// </summary>
    public short class_id_ = 0;

    public LoginSelectFirstServantResponeGC()
    {
    }

    public LoginSelectFirstServantResponeGC(LoginSelectFirstServantResponeGC src)
    {
        Clone(src);
    }

    public void Clone(LoginSelectFirstServantResponeGC src)
    {
        result_ = src.result_;
        class_id_ = src.class_id_;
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
                case 2:
                    if (field.Type == TType.I16) {
                        class_id_ = iprot.ReadI16();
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
        TStruct struc = new TStruct("LoginSelectFirstServantResponeGC");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "result_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(result_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 2;
        // Both fields are always written, result_ first, matching the reader's case order though
        // the reader does not depend on order.
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Asks the server for a random role name.
/// </summary>
public class GenRandNameRequestCG : TBase
{
    public long account_id_ = 0L;

    public GenRandNameRequestCG()
    {
    }

    public GenRandNameRequestCG(GenRandNameRequestCG src)
    {
        Clone(src);
    }

    public void Clone(GenRandNameRequestCG src)
    {
        // A single long copied by value.
        account_id_ = src.account_id_;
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
                    if (field.Type == TType.I64) {
                        account_id_ = iprot.ReadI64();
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
        TStruct struc = new TStruct("GenRandNameRequestCG");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A random role name the server proposes.
/// </summary>
public class GenRandNameResponeGC : TBase
{
    /// <summary>
    /// Field 1 as String; empty by default, so an unset instance still writes a name field.
    /// </summary>
    public string name_ = "";

    public GenRandNameResponeGC()
    {
    }

    public GenRandNameResponeGC(GenRandNameResponeGC src)
    {
        Clone(src);
    }

    public void Clone(GenRandNameResponeGC src)
    {
        // The string reference is shared, which is harmless because strings are immutable.
        name_ = src.name_;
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
                    if (field.Type == TType.String) {
                        // Only a String-typed field 1 is taken; any other type leaves name_ at its
                        // prior value.
                        name_ = iprot.ReadString();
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
        TStruct struc = new TStruct("GenRandNameResponeGC");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // With name_ null the struct carries no fields, only the stop marker, and a fresh reader
        // ends with name_ as "".
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
