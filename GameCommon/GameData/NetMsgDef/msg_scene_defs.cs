/*
 * Defines the scene message structs carried over Thrift. Each class holds public fields with
 * defaults and has a copy constructor that calls Clone, a Read that fills the fields from a
 * TProtocol, and a Write that emits them. Read and Write must agree on each field's numeric ID and
 * wire type. Read consumes fields until the Stop marker and skips any unknown ID or mismatched
 * type. Nested structs, maps and lists recurse into their element types' own Clone, Read and
 * Write, so a message is encoded depth-first in one pass, and several classes carry no fields at
 * all.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Carries three identifiers under field IDs 1 to 3 in declaration order. Those IDs and types are
/// the wire contract, so renumbering them breaks decoding of bytes written with the old numbers.
/// </summary>
public class ScenePlayerEnterSceneRequest : TBase
{
    public long account_id_ = 0L;
    /// <summary>
    /// Sent as a Thrift I16, so values are limited to -32768..32767. If a field 2 arrives with
    /// another type, it is skipped and this keeps its prior value.
    /// </summary>
    public short line_no_ = 0;
    public long player_id_ = 0L;

    public ScenePlayerEnterSceneRequest()
    {
    }

    /// <summary>
    /// Copy constructor. src must not be null, because Clone dereferences it at once.
    /// </summary>
    public ScenePlayerEnterSceneRequest(ScenePlayerEnterSceneRequest src)
    {
        Clone(src);
    }

    /// <summary>
    /// All three fields are value types, so the copy shares nothing with src.
    /// </summary>
    public void Clone(ScenePlayerEnterSceneRequest src)
    {
        account_id_ = src.account_id_;
        line_no_ = src.line_no_;
        player_id_ = src.player_id_;
    }

    /// <summary>
    /// Decodes fields until the Stop marker. Fields absent from the stream keep whatever they held
    /// before, so reusing an instance for a second Read can leave stale values. For example, a
    /// message carrying only ID 1 leaves line_no_ and player_id_ unchanged.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // Stop is tested before the ID switch because a Stop field has no ID or payload to
            // dispatch on.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // The type is checked as well as the ID, so a field with the right number but
                    // another encoding is skipped whole instead of being misread by ReadI64.
                    if (field.Type == TType.I64) {
                        account_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I16) {
                        line_no_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I64) {
                        player_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // An unknown ID is skipped with its full value, so a sender that adds fields does
                // not break this reader.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the fields in ID order. Value-type fields cannot be null, so all three are always
    /// emitted.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ScenePlayerEnterSceneRequest");
        oprot.WriteStructBegin(struc);
        // The same TField is refilled for every field, because each header is written out before
        // the next assignment changes it.
        TField field = new TField();
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        field.Name = "line_no_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(line_no_);
        oprot.WriteFieldEnd();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        // The Stop marker must come last before WriteStructEnd, since Read's loop only ends when
        // it sees Stop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The answer to entering the game with a role: result_ 0, the scene the role is in and the role's whole record.
/// </summary>
public class ScenePlayerEnterSceneResponeGC : TBase
{
    public int result_ = 0;
    public int scene_id_ = 0;
    /// <summary>
    /// Created up front so Read can call player_info_.Read and Clone can call player_info_.Clone
    /// directly. Both of those calls throw if this is set to null, while Write simply omits field
    /// 3.
    /// </summary>
    public FullPlayerInfo player_info_ = new FullPlayerInfo();

    public ScenePlayerEnterSceneResponeGC()
    {
    }

    public ScenePlayerEnterSceneResponeGC(ScenePlayerEnterSceneResponeGC src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies into the existing player_info_ through its Clone instead of taking src's reference,
    /// so the two responses do not hold the same FullPlayerInfo object.
    /// </summary>
    public void Clone(ScenePlayerEnterSceneResponeGC src)
    {
        result_ = src.result_;
        scene_id_ = src.scene_id_;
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
                    if (field.Type == TType.I32) {
                        result_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        scene_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Struct) {
                        // Field 3 is a nested struct decoded in place; the nested Read consumes
                        // through that struct's own Stop marker before this loop's ReadFieldEnd
                        // runs.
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
        TStruct struc = new TStruct("ScenePlayerEnterSceneResponeGC");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "result_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(result_);
        oprot.WriteFieldEnd();
        field.Name = "scene_id_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(scene_id_);
        oprot.WriteFieldEnd();
        // A reference field is written only when non-null. A receiver that gets no field 3 keeps
        // its own default player_info_.
        if (player_info_ != null) {
            field.Name = "player_info_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            player_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Holds two identifiers in an order that differs from the enter request: scene_id_ is ID 1 as I32,
/// and player_id_ is ID 2 as I64.
/// </summary>
public class ScenePlayerBackToRoleSelectRequest : TBase
{
    public int scene_id_ = 0;
    public long player_id_ = 0L;

    public ScenePlayerBackToRoleSelectRequest()
    {
    }

    public ScenePlayerBackToRoleSelectRequest(ScenePlayerBackToRoleSelectRequest src)
    {
        Clone(src);
    }

    public void Clone(ScenePlayerBackToRoleSelectRequest src)
    {
        scene_id_ = src.scene_id_;
        player_id_ = src.player_id_;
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
                        // A scene_id_ sent as I64 instead of I32 fails this check and is skipped,
                        // leaving scene_id_ at 0 on a fresh instance.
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
        TStruct struc = new TStruct("ScenePlayerBackToRoleSelectRequest");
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
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Carries no fields. Write emits an empty struct and Read discards whatever it receives, so the
/// message conveys only that it arrived.
/// </summary>
public class ScenePlayerBackToRoleSelectRespone : TBase
{
    public ScenePlayerBackToRoleSelectRespone()
    {
    }

    public ScenePlayerBackToRoleSelectRespone(ScenePlayerBackToRoleSelectRespone src)
    {
        Clone(src);
    }

    /// <summary>
    /// Has nothing to copy, but the copy constructor still calls it.
    /// </summary>
    public void Clone(ScenePlayerBackToRoleSelectRespone src)
    {
    }

    /// <summary>
    /// With no cases in the switch, every field, known or not, falls to the default branch and is
    /// skipped, so any payload a sender includes is consumed without error.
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
        TStruct struc = new TStruct("ScenePlayerBackToRoleSelectRespone");
        oprot.WriteStructBegin(struc);
        // An empty struct still needs its Stop marker, or a reader would run on into the following
        // bytes.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// An empty request that encodes to just the struct framing and the Stop marker.
/// </summary>
public class ScenePlayerChangeSceneRequest : TBase
{
    public ScenePlayerChangeSceneRequest()
    {
    }

    public ScenePlayerChangeSceneRequest(ScenePlayerChangeSceneRequest src)
    {
        Clone(src);
    }

    public void Clone(ScenePlayerChangeSceneRequest src)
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
        TStruct struc = new TStruct("ScenePlayerChangeSceneRequest");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Field-less like the request above, and follows the same empty Read and Write pattern.
/// </summary>
public class ScenePlayerChangeSceneResponeGC : TBase
{
    public ScenePlayerChangeSceneResponeGC()
    {
    }

    public ScenePlayerChangeSceneResponeGC(ScenePlayerChangeSceneResponeGC src)
    {
        Clone(src);
    }

    public void Clone(ScenePlayerChangeSceneResponeGC src)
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
        TStruct struc = new TStruct("ScenePlayerChangeSceneResponeGC");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Holds the same three identifiers as the enter request, but in another order: scene_id_ (I32) is
/// ID 1, player_id_ ID 2 and account_id_ ID 3. Bytes of an enter request read here would skip ID 1
/// (I64 where I32 is expected) and ID 2 (I16 where I64 is expected), then store its player_id_ into
/// account_id_.
/// </summary>
public class ScenePlayerSceneInitComplete : TBase
{
    public int scene_id_ = 0;
    public long player_id_ = 0L;
    public long account_id_ = 0L;

    public ScenePlayerSceneInitComplete()
    {
    }

    public ScenePlayerSceneInitComplete(ScenePlayerSceneInitComplete src)
    {
        Clone(src);
    }

    public void Clone(ScenePlayerSceneInitComplete src)
    {
        scene_id_ = src.scene_id_;
        player_id_ = src.player_id_;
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
                    if (field.Type == TType.I32) {
                        // On a fresh instance, a mistyped or missing ID 1 leaves scene_id_ at 0,
                        // and nothing here reports that.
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

    /// <summary>
    /// All three are value types, so each is written every time, in ID order.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ScenePlayerSceneInitComplete");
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
        field.Name = "account_id_";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(account_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Another player comes into sight in the scene: the player and its fighting servants by slot.
/// </summary>
public class PlayerEnterAoi : TBase
{
    public PlayerInfo player_info_ = new PlayerInfo();
    /// <summary>
    /// Keyed by a signed byte written as Thrift Byte, so keys range from -128 to 127.
    /// </summary>
    public Map<sbyte, ServantItemData> fight_servants_ = new Map<sbyte, ServantItemData>(0);

    public PlayerEnterAoi()
    {
    }

    public PlayerEnterAoi(PlayerEnterAoi src)
    {
        Clone(src);
    }

    /// <summary>
    /// player_info_ is copied into its existing object. fight_servants_ is replaced by a fresh Map
    /// holding a new ServantItemData cloned from each source value, so no servant object is shared
    /// with src.
    /// </summary>
    public void Clone(PlayerEnterAoi src)
    {
        player_info_.Clone(src.player_info_);
        // Assigning a new Map rather than emptying the old one leaves any outside reference to the
        // previous map untouched.
        fight_servants_ = new Map<sbyte, ServantItemData>(0);
        // src.fight_servants_ must be non-null, or GetEnumerator throws.
        Map<sbyte, ServantItemData>.Enumerator __pos_1 = src.fight_servants_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            ServantItemData __value_1;
            __value_1 = new ServantItemData();
            __value_1.Clone(__pos_1.Current.Value);
            fight_servants_[__pos_1.Current.Key] = __value_1;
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
                    if (field.Type == TType.Struct) {
                        player_info_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // A new Map is made each time field 2 arrives, so entries from an earlier
                        // Read never mix with the new ones. Reset then receives the announced
                        // entry count before any entry is read.
                        fight_servants_ = new Map<sbyte, ServantItemData>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        fight_servants_.Reset(_map_2.Count);
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            sbyte _key_2;
                            ServantItemData _val_2;
                            // Each entry is a Byte key followed by a complete ServantItemData
                            // struct, read in that order.
                            _key_2 = iprot.ReadByte();
                            _val_2 = new ServantItemData();
                            _val_2.Read(iprot);
                            fight_servants_[_key_2] = _val_2;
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
        TStruct struc = new TStruct("PlayerEnterAoi");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // player_info_ is skipped when null, leaving the receiver's default in place.
        if (player_info_ != null) {
            field.Name = "player_info_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            player_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (fight_servants_ != null) {
            field.Name = "fight_servants_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // The map header gives key type Byte, value type Struct and the count, and must
            // precede the entries so the reader knows how many to decode. For example, servants at
            // slots 0 and 1 give a header with count 2, then key 0 and its struct, then key 1 and
            // its struct.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, fight_servants_.Count));
            Map<sbyte, ServantItemData>.Enumerator __pos_3 = fight_servants_.GetEnumerator();
            while(__pos_3.MoveNext())
            {
                oprot.WriteByte(__pos_3.Current.Key);
                __pos_3.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A field-less message; like the other empty types, its Read skips anything it receives.
/// </summary>
public class CreatureLeaveAoi : TBase
{
    public CreatureLeaveAoi()
    {
    }

    public CreatureLeaveAoi(CreatureLeaveAoi src)
    {
        Clone(src);
    }

    public void Clone(CreatureLeaveAoi src)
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
        TStruct struc = new TStruct("CreatureLeaveAoi");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Also field-less. Write sends only the struct framing and the Stop marker.
/// </summary>
public class SceneOperation : TBase
{
    public SceneOperation()
    {
    }

    public SceneOperation(SceneOperation src)
    {
        Clone(src);
    }

    public void Clone(SceneOperation src)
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
        TStruct struc = new TStruct("SceneOperation");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A call of a scene function on the server; parameters_data_ holds the serialized arguments.
/// </summary>
public class SceneRpcCallCG : TBase
{
    public int scene_id_ = 0;
    public long player_id_ = 0L;
    /// <summary>
    /// Defaults to the empty string. Write omits field 3 only when this is null, so an empty name
    /// is still sent.
    /// </summary>
    public string func_name_ = "";
    /// <summary>
    /// The binary payload is held in a TBinaryData created up front, so Read can call Reset and
    /// Clone can call Clone on it directly.
    /// </summary>
    public TBinaryData parameters_data_ = new TBinaryData();

    public SceneRpcCallCG()
    {
    }

    public SceneRpcCallCG(SceneRpcCallCG src)
    {
        Clone(src);
    }

    /// <summary>
    /// Strings are immutable, so assigning func_name_ is enough. parameters_data_ is copied through
    /// its own Clone into the existing object.
    /// </summary>
    public void Clone(SceneRpcCallCG src)
    {
        scene_id_ = src.scene_id_;
        player_id_ = src.player_id_;
        func_name_ = src.func_name_;
        parameters_data_.Clone(src.parameters_data_);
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
                    if (field.Type == TType.String) {
                        func_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    // Thrift carries binary values under the String wire type, so field 4 checks
                    // for TType.String and then reads raw bytes with ReadBinary rather than
                    // ReadString.
                    if (field.Type == TType.String) {
                        byte[] _bin0 = iprot.ReadBinary();
                        // The received array becomes the payload from offset 0 for its full
                        // length. An empty binary arrives as a zero-length array.
                        parameters_data_.Reset(_bin0, 0, _bin0.Length);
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
        TStruct struc = new TStruct("SceneRpcCallCG");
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
        if (func_name_ != null) {
            field.Name = "func_name_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(func_name_);
            oprot.WriteFieldEnd();
        }
        if (parameters_data_ != null) {
            field.Name = "parameters_data_";
            // Declared as String on the wire to match the type Read checks for field 4.
            field.Type = TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            // Writes Size bytes of the underlying buffer starting at ReadPos. The bytes sent are
            // therefore the span those two properties give at the time Write runs, not necessarily
            // the whole buffer.
            oprot.WriteBinary(parameters_data_.GetBuffer(), parameters_data_.ReadPos, parameters_data_.Size);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A call from the server to a client function by name, its parameters written by VarParam.WriteArray.
/// </summary>
public class SceneRpcCallGC : TBase
{
    /// <summary>
    /// Holds the same string and binary pair as SceneRpcCallCG, but under IDs 1 and 2 and without
    /// the scene or player id.
    /// </summary>
    public string func_name_ = "";
    public TBinaryData parameters_data_ = new TBinaryData();

    public SceneRpcCallGC()
    {
    }

    public SceneRpcCallGC(SceneRpcCallGC src)
    {
        Clone(src);
    }

    public void Clone(SceneRpcCallGC src)
    {
        func_name_ = src.func_name_;
        parameters_data_.Clone(src.parameters_data_);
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
                        func_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Field 2 uses the same String-typed binary encoding as field 4 of SceneRpcCallCG.
                case 2:
                    if (field.Type == TType.String) {
                        byte[] _bin0 = iprot.ReadBinary();
                        parameters_data_.Reset(_bin0, 0, _bin0.Length);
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
        TStruct struc = new TStruct("SceneRpcCallGC");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (func_name_ != null) {
            field.Name = "func_name_";
            field.Type = TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(func_name_);
            oprot.WriteFieldEnd();
        }
        if (parameters_data_ != null) {
            field.Name = "parameters_data_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // Sends the same buffer span as SceneRpcCallCG.Write: Size bytes from ReadPos.
            oprot.WriteBinary(parameters_data_.GetBuffer(), parameters_data_.ReadPos, parameters_data_.Size);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The PvP fight's end: the winner's id and each player's reward (name, PvP points gained) by id.
/// </summary>
public class ScenePvpOver : TBase
{
    public long winner_id_ = 0L;
    /// <summary>
    /// Keyed by a 64-bit id written as I64. The map starts empty, so by default Write sends a count
    /// of 0.
    /// </summary>
    public Map<long, PvpPlayerRewardInfo> rewards_ = new Map<long, PvpPlayerRewardInfo>(0);

    public ScenePvpOver()
    {
    }

    public ScenePvpOver(ScenePvpOver src)
    {
        Clone(src);
    }

    /// <summary>
    /// Deep copy: a new map receives a freshly cloned PvpPlayerRewardInfo for each source key, so
    /// no reward object is shared.
    /// </summary>
    public void Clone(ScenePvpOver src)
    {
        winner_id_ = src.winner_id_;
        rewards_ = new Map<long, PvpPlayerRewardInfo>(0);
        Map<long, PvpPlayerRewardInfo>.Enumerator __pos_4 = src.rewards_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            PvpPlayerRewardInfo __value_4;
            __value_4 = new PvpPlayerRewardInfo();
            __value_4.Clone(__pos_4.Current.Value);
            rewards_[__pos_4.Current.Key] = __value_4;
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
                    if (field.Type == TType.I64) {
                        winner_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // A new map replaces the old one on each arrival of field 2. Each of the
                        // Count entries is then an I64 key followed by a PvpPlayerRewardInfo
                        // struct.
                        rewards_ = new Map<long, PvpPlayerRewardInfo>(0);
                        TMap _map_5 = iprot.ReadMapBegin();
                        rewards_.Reset(_map_5.Count);
                        for(int _i_5 = 0; _i_5 < _map_5.Count; _i_5++)
                        {
                            long _key_5;
                            PvpPlayerRewardInfo _val_5;
                            _key_5 = iprot.ReadI64();
                            _val_5 = new PvpPlayerRewardInfo();
                            _val_5.Read(iprot);
                            rewards_[_key_5] = _val_5;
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
        TStruct struc = new TStruct("ScenePvpOver");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "winner_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(winner_id_);
        oprot.WriteFieldEnd();
        if (rewards_ != null) {
            field.Name = "rewards_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // For example, rewards for ids 10 and 20 give a header of I64, Struct and 2, then 10
            // with its struct and 20 with its struct, in the map's enumeration order.
            oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, rewards_.Count));
            Map<long, PvpPlayerRewardInfo>.Enumerator __pos_6 = rewards_.GetEnumerator();
            while(__pos_6.MoveNext())
            {
                oprot.WriteI64(__pos_6.Current.Key);
                __pos_6.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A mission's end as the server reports it: passed or not, and its rewards.
/// </summary>
public class SceneMissionReward : TBase
{
    /// <summary>
    /// Written as a Thrift Bool. A missing or mistyped field 1 leaves it false on a fresh instance.
    /// </summary>
    public bool is_passed_ = false;
    public MissionRewardData rewards_ = new MissionRewardData();

    public SceneMissionReward()
    {
    }

    public SceneMissionReward(SceneMissionReward src)
    {
        Clone(src);
    }

    /// <summary>
    /// rewards_ is copied into its existing object, so it must be non-null here.
    /// </summary>
    public void Clone(SceneMissionReward src)
    {
        is_passed_ = src.is_passed_;
        rewards_.Clone(src.rewards_);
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
                    if (field.Type == TType.Bool) {
                        is_passed_ = iprot.ReadBool();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Struct) {
                        rewards_.Read(iprot);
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
        TStruct struc = new TStruct("SceneMissionReward");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "is_passed_";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(is_passed_);
        oprot.WriteFieldEnd();
        // Skipped when null, in which case the receiver keeps its default MissionRewardData, whose
        // amounts are 0.
        if (rewards_ != null) {
            field.Name = "rewards_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            rewards_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The silver and gold a mission's end gives (the offline arena puts the old and new rank there).
/// </summary>
public class MissionRewardData : TBase
{
    /// <summary>
    /// Both amounts are signed 32-bit values on the wire, and any int, negatives included, is sent
    /// and read unchanged.
    /// </summary>
    public int silver_ = 0;
    public int gold_ = 0;

    public MissionRewardData()
    {
    }

    public MissionRewardData(MissionRewardData src)
    {
        Clone(src);
    }

    public void Clone(MissionRewardData src)
    {
        silver_ = src.silver_;
        gold_ = src.gold_;
    }

    /// <summary>
    /// Used nested inside SceneMissionReward. That Read hands over the stream after seeing a Struct
    /// field 2, and this loop stops at the inner Stop marker.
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
                    if (field.Type == TType.I32) {
                        silver_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        gold_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("MissionRewardData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "silver_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(silver_);
        oprot.WriteFieldEnd();
        field.Name = "gold_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(gold_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A field-less message whose Read skips every field and whose Write sends only the framing.
/// </summary>
public class SceneMissionScores : TBase
{
    public SceneMissionScores()
    {
    }

    public SceneMissionScores(SceneMissionScores src)
    {
        Clone(src);
    }

    public void Clone(SceneMissionScores src)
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
        TStruct struc = new TStruct("SceneMissionScores");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Empty as well. Clone, Read and Write carry no data.
/// </summary>
public class MissionScoreInfo : TBase
{
    public MissionScoreInfo()
    {
    }

    public MissionScoreInfo(MissionScoreInfo src)
    {
        Clone(src);
    }

    public void Clone(MissionScoreInfo src)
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
        TStruct struc = new TStruct("MissionScoreInfo");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The bet arena's opponent is found: the battle points of the player's side and of the opponent's.
/// </summary>
public class ScenePlayerMatchInstanceSuccess : TBase
{
    public int self_battle_point_ = 0;
    public int other_battle_point_ = 0;

    public ScenePlayerMatchInstanceSuccess()
    {
    }

    public ScenePlayerMatchInstanceSuccess(ScenePlayerMatchInstanceSuccess src)
    {
        Clone(src);
    }

    public void Clone(ScenePlayerMatchInstanceSuccess src)
    {
        self_battle_point_ = src.self_battle_point_;
        other_battle_point_ = src.other_battle_point_;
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
            // IDs 1 and 2 are both I32, so a sender that swapped the IDs would silently exchange
            // the two values rather than fail the type check.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I32) {
                        self_battle_point_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        other_battle_point_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("ScenePlayerMatchInstanceSuccess");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "self_battle_point_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(self_battle_point_);
        oprot.WriteFieldEnd();
        field.Name = "other_battle_point_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(other_battle_point_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Seek-hero result: 0 for success; classid_ maps each class id found to its type code.
/// </summary>
public class MiscServantSeekHeroRsp : TBase
{
    public short ret_code_ = 0;
    /// <summary>
    /// Both key and value travel as I16.
    /// </summary>
    public Map<short, short> classid_ = new Map<short, short>(0);

    public MiscServantSeekHeroRsp()
    {
    }

    public MiscServantSeekHeroRsp(MiscServantSeekHeroRsp src)
    {
        Clone(src);
    }

    /// <summary>
    /// Unlike the other map copies in this file, this reuses the existing classid_: it calls Reset
    /// with src's count and then assigns each pair. Keys and values are shorts, so no per-entry
    /// Clone is needed.
    /// </summary>
    public void Clone(MiscServantSeekHeroRsp src)
    {
        ret_code_ = src.ret_code_;
        classid_.Reset(src.classid_.Count);
        for (Map<short, short>.Enumerator _i = src.classid_.GetEnumerator(); _i.MoveNext(); )
        {
            classid_[_i.Current.Key] = _i.Current.Value;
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
                    if (field.Type == TType.I16) {
                        ret_code_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // Also reuses the existing map instead of allocating one, so classid_ must
                        // be non-null when Read runs. Reset receives the announced count before
                        // the pairs are read.
                        TMap _map = iprot.ReadMapBegin();
                        classid_.Reset(_map.Count);
                        for (int _i = 0; _i < _map.Count; ++_i)
                        {
                            short _key = 0;
                            short _value = 0;
                            // Key and value are read in the order Write emits them: key first,
                            // then value.
                            _key = iprot.ReadI16();
                            _value = iprot.ReadI16();
                            classid_[_key] = _value;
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
        TStruct struc = new TStruct("MiscServantSeekHeroRsp");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ret_code_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(ret_code_);
        oprot.WriteFieldEnd();
        if (classid_ != null) {
            field.Name = "classid_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, classid_.Count));
            // Walks the map with foreach over KeyValuePair, where the other maps use their
            // Enumerator directly. Each pair is written key first and then value.
            foreach (KeyValuePair<short, short> _iter in classid_)
            {
                oprot.WriteI16(_iter.Key);
                oprot.WriteI16(_iter.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A list of OfflinePvpRankData structs under field 1. It starts empty, so by default Write sends a
/// list with count 0.
/// </summary>
public class PvpRequestOfflinePvpListRsp : TBase
{
    public List<OfflinePvpRankData> matchs_ = new List<OfflinePvpRankData>();

    public PvpRequestOfflinePvpListRsp()
    {
    }

    public PvpRequestOfflinePvpListRsp(PvpRequestOfflinePvpListRsp src)
    {
        Clone(src);
    }

    /// <summary>
    /// Clears this list and appends a freshly cloned element for each source entry, keeping the
    /// source order. matchs_ must be non-null.
    /// </summary>
    public void Clone(PvpRequestOfflinePvpListRsp src)
    {
        matchs_.Clear();
        for (int _i = 0; _i < src.matchs_.Count; ++_i)
        {
            OfflinePvpRankData _elem = new OfflinePvpRankData();
            _elem.Clone(src.matchs_[_i]);
            matchs_.Add(_elem);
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
                    if (field.Type == TType.List) {
                        // The list is cleared only when a List-typed field 1 arrives. If that
                        // field is absent or mistyped, entries from before the Read remain.
                        matchs_.Clear();
                        TList _list = iprot.ReadListBegin();
                        // Elements are appended in stream order, so list order is kept across a
                        // Write and a Read.
                        for (int _i = 0; _i < _list.Count; ++_i)
                        {
                            OfflinePvpRankData _elem = new OfflinePvpRankData();
                            _elem.Read(iprot);
                            matchs_.Add(_elem);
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
        TStruct struc = new TStruct("PvpRequestOfflinePvpListRsp");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (matchs_ != null) {
            field.Name = "matchs_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The list header gives element type Struct and the count. For three entries, Read
            // then decodes exactly three structs.
            oprot.WriteListBegin(new TList(TType.Struct, matchs_.Count));
            foreach (OfflinePvpRankData _iter in matchs_)
            {
                // Each element writes its own complete struct, including its Stop marker, so the
                // reader can find where one element ends and the next begins.
                _iter.Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
