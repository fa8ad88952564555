/*
 * Holds parts of a player's state as Thrift structs and moves them between objects and a
 * TProtocol. Clone copies another instance into this one, and the copying constructor calls it. It
 * fills nested structs held by a field in place, rebuilds containers (BagData refills its own),
 * and gives each struct entry of a container a new object. Read takes tagged fields until Stop,
 * skipping unknown ids and mismatched type tags; Write emits fields in id order, leaving out null
 * reference fields. ActivityInfo, DefendActivityData and ServantBagData delegate to their nested
 * classes, and Read trusts container headers without checking their tags.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// A player's activity state; defend_data_ is the defend (兵临城下) activity's, activity_info each activity's progress by its id.
/// </summary>
public class ActivityInfo : TBase
{
    /// <summary>
    /// Read and Clone fill this object in place rather than replacing it, so it must stay non-null:
    /// Clone throws on null at once, and Read throws when field 1 arrives; Write alone tolerates
    /// null by leaving field 1 out.
    /// </summary>
    public DefendActivityData defend_data_ = new DefendActivityData();
    /// <summary>
    /// Carried as an I16-keyed map of structs; Read and Clone put a new map object here, so a
    /// reference taken before either call keeps seeing the old entries.
    /// </summary>
    public Map<short, ActivityStatus> activity_info = new Map<short, ActivityStatus>(0);

    public ActivityInfo()
    {
    }

    /// <summary>
    /// Field initializers run before this body, so defend_data_ already exists when Clone fills it.
    /// </summary>
    public ActivityInfo(ActivityInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies src into this instance: the defend data is filled field by field into the existing
    /// object, and the activity map is rebuilt with a new ActivityStatus per entry, so later edits
    /// to src's entries don't reach the copy. src and src.defend_data_ must not be null, as both
    /// are dereferenced at once.
    /// </summary>
    public void Clone(ActivityInfo src)
    {
        defend_data_.Clone(src.defend_data_);
        // A new map rather than a cleared one, so a caller still holding the previous map isn't
        // changed under it.
        activity_info = new Map<short, ActivityStatus>(0);
        Map<short, ActivityStatus>.Enumerator __pos_1 = src.activity_info.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            ActivityStatus __value_1;
            __value_1 = new ActivityStatus();
            __value_1.Clone(__pos_1.Current.Value);
            activity_info[__pos_1.Current.Key] = __value_1;
        }
    }

    /// <summary>
    /// Reads one struct: each field header gives an id and a type tag; a known id under its
    /// expected tag is decoded, and anything else is skipped whole, so extra fields from a newer
    /// sender don't derail the stream. Fields that don't arrive keep their current values.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // Stop ends the struct and has no field end of its own, which is why the break comes
            // before ReadFieldEnd.
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // The nested struct is read into the existing defend_data_, so its fields
                    // missing from the stream keep what they held; e.g. if only its ids 1 and 8
                    // arrive, def_addition_ through respawn_count_ stay unchanged.
                    if (field.Type == TType.Struct) {
                        defend_data_.Read(iprot);
                    } else {
                        // Skip consumes the whole value of the unexpected type, nested containers
                        // included, so the next ReadFieldBegin lands on a field header.
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        // Replaced before reading, so a map field that arrives leaves only the
                        // streamed entries, while a missing field 2 leaves the old map in place.
                        activity_info = new Map<short, ActivityStatus>(0);
                        TMap _map_2 = iprot.ReadMapBegin();
                        activity_info.Reset(_map_2.Count);
                        // Reads exactly the header's count of pairs; a count of zero or less reads
                        // none and still expects the map end.
                        for(int _i_2 = 0; _i_2 < _map_2.Count; _i_2++)
                        {
                            short _key_2;
                            ActivityStatus _val_2;
                            // Key then value, the order Write uses; the key is read as I16
                            // whatever key tag the header names.
                            _key_2 = iprot.ReadI16();
                            _val_2 = new ActivityStatus();
                            _val_2.Read(iprot);
                            activity_info[_key_2] = _val_2;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Ids other than 1 and 2 are skipped, so fields a newer peer adds are ignored
                // rather than failing the read.
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in id order; a reference field is written only when non-null, so a null one is
    /// simply absent on the wire and the reader keeps its own value for it.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ActivityInfo");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field; Name, Type and ID are all reset before each
        // WriteFieldBegin, so any added field needs all three assignments.
        TField field = new TField();
        if (defend_data_ != null) {
            field.Name = "defend_data_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            defend_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (activity_info != null) {
            field.Name = "activity_info";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // The header's I16 key tag, Struct value tag and count must match what follows.
            // Example: two activities give a header with count 2, then key, struct, key, struct,
            // read back in that order by Read.
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, activity_info.Count));
            // Entries go out in the map's enumeration order; Read stores them by key and doesn't
            // depend on that order.
            Map<short, ActivityStatus>.Enumerator __pos_3 = activity_info.GetEnumerator();
            while(__pos_3.MoveNext())
            {
                oprot.WriteI16(__pos_3.Current.Key);
                __pos_3.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        // Stop ends the reader's field loop; without it Read would take whatever follows as
        // another field header.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The defend activity of a player: what it adds to the fighting servant (ATK/DEF/HP and the HP share it keeps) and the NPCs its next wave brings; its state (ActivityState), the revives used and the stones won.
/// </summary>
public class DefendActivityData : TBase
{
    /// <summary>
    /// The three additions and hp_rate_ are plain i32 values carried as fields 1 to 4; this class
    /// only stores and moves them and applies none of them.
    /// </summary>
    public int atk_addition_ = 0;
    public int def_addition_ = 0;
    public int hp_addition_ = 0;
    public int hp_rate_ = 0;
    /// <summary>
    /// Held by reference and filled in place by Read and Clone, so both need it non-null; Write
    /// tolerates null by leaving field 5 out.
    /// </summary>
    public DefendGenNpcData gen_npc_ = new DefendGenNpcData();
    /// <summary>
    /// One signed byte on the wire (field 6), so only -128 to 127 fit; the class gives the values
    /// no meaning of its own.
    /// </summary>
    public sbyte state_ = 0;
    /// <summary>
    /// respawn_count_ and stone_ are i32 fields 7 and 8, always written, zero included.
    /// </summary>
    public int respawn_count_ = 0;
    public int stone_ = 0;

    public DefendActivityData()
    {
    }

    /// <summary>
    /// gen_npc_ exists from its initializer before Clone runs, which Clone needs since it fills
    /// that object rather than making a new one.
    /// </summary>
    public DefendActivityData(DefendActivityData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the seven value fields and hands gen_npc_ to its own Clone, which rebuilds the tactic
    /// list and each tactic's class list, so the copy and src share no list. src must not be null.
    /// </summary>
    public void Clone(DefendActivityData src)
    {
        atk_addition_ = src.atk_addition_;
        def_addition_ = src.def_addition_;
        hp_addition_ = src.hp_addition_;
        hp_rate_ = src.hp_rate_;
        gen_npc_.Clone(src.gen_npc_);
        state_ = src.state_;
        respawn_count_ = src.respawn_count_;
        stone_ = src.stone_;
    }

    /// <summary>
    /// Reads fields 1 to 8, each only under its expected tag; e.g. a field 6 sent as I32 instead of
    /// Byte is skipped and state_ keeps its value.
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
                        atk_addition_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        def_addition_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        hp_addition_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        hp_rate_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    // gen_npc_ is filled in place, and its Read replaces its tactic list only when
                    // its own field 1 arrives, so an empty nested struct leaves the old tactics.
                    if (field.Type == TType.Struct) {
                        gen_npc_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    // The Byte tag matches WriteByte in Write; state_ sent under any other tag is
                    // skipped here.
                    if (field.Type == TType.Byte) {
                        state_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32) {
                        respawn_count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I32) {
                        stone_ = iprot.ReadI32();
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
    /// Always writes fields 1 to 4 and 6 to 8, zeros included; only field 5 depends on a null
    /// check. With every value at its default and gen_npc_ holding no tactics, the output is four
    /// zero fields, a struct holding a list with count 0, three more zero fields, then Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DefendActivityData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "atk_addition_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(atk_addition_);
        oprot.WriteFieldEnd();
        field.Name = "def_addition_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(def_addition_);
        oprot.WriteFieldEnd();
        field.Name = "hp_addition_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_addition_);
        oprot.WriteFieldEnd();
        field.Name = "hp_rate_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_rate_);
        oprot.WriteFieldEnd();
        // The nested struct sits between its own field begin and end; gen_npc_.Write emits its own
        // Stop, which ends only the inner struct.
        if (gen_npc_ != null) {
            field.Name = "gen_npc_";
            field.Type = TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            gen_npc_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "state_";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(state_);
        oprot.WriteFieldEnd();
        field.Name = "respawn_count_";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(respawn_count_);
        oprot.WriteFieldEnd();
        field.Name = "stone_";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(stone_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The tactics of a wave and the NPC classes of each.
/// </summary>
public class DefendGenNpcData : TBase
{
    /// <summary>
    /// Read appends tactics in stream order and Write sends them by index, so a round trip keeps
    /// their order.
    /// </summary>
    public List<NpcGenTacticData> tactics_ = new List<NpcGenTacticData>();

    public DefendGenNpcData()
    {
    }

    /// <summary>
    /// tactics_ is created by its initializer before Clone, though Clone then puts a new list in
    /// its place.
    /// </summary>
    public DefendGenNpcData(DefendGenNpcData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Builds a new list and a new NpcGenTacticData per entry, each with its own class list, so the
    /// copy shares nothing mutable with src. A null element in src.tactics_ throws in that
    /// element's Clone.
    /// </summary>
    public void Clone(DefendGenNpcData src)
    {
        tactics_ = new List<NpcGenTacticData>();
        for(int __idx_1 = 0; __idx_1 < src.tactics_.Count; __idx_1++)
        {
            NpcGenTacticData __elem_1;
            __elem_1 = new NpcGenTacticData();
            __elem_1.Clone(src.tactics_[__idx_1]);
            tactics_.Add(__elem_1);
        }
    }

    /// <summary>
    /// Field 1 is the only id this class knows; the list is replaced before reading, so after a
    /// Read with field 1 present the tactics are exactly the streamed ones.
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
                    if (field.Type == TType.List) {
                        tactics_ = new List<NpcGenTacticData>();
                        TList _list_2 = iprot.ReadListBegin();
                        // The header's element tag isn't looked at; each of its count elements is
                        // read as an NpcGenTacticData struct.
                        for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                        {
                            NpcGenTacticData _elem_2;
                            _elem_2 = new NpcGenTacticData();
                            _elem_2.Read(iprot);
                            tactics_.Add(_elem_2);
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
    /// A null tactics_ leaves field 1 out and a reader then keeps its own list; an empty list is
    /// still written, as a header with count 0, and Read then puts an empty list in place.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("DefendGenNpcData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (tactics_ != null) {
            field.Name = "tactics_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.Struct, tactics_.Count));
            for(int __idx_3 = 0; __idx_3 < tactics_.Count; __idx_3++)
            {
                // Write is called on each element directly, so a null element throws here.
                tactics_[__idx_3].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A tactic of a wave and its NPC classes.
/// </summary>
public class NpcGenTacticData : TBase
{
    /// <summary>
    /// I16 field 1, always written, zero included.
    /// </summary>
    public short tactic_id_ = 0;
    /// <summary>
    /// Shorts in list order, duplicates kept; Clone and Read each build a new list instead of
    /// adding to this one.
    /// </summary>
    public List<short> class_id_ = new List<short>();

    public NpcGenTacticData()
    {
    }

    public NpcGenTacticData(NpcGenTacticData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the id and each short into a new list; shorts are values, so nothing is shared with
    /// src.
    /// </summary>
    public void Clone(NpcGenTacticData src)
    {
        tactic_id_ = src.tactic_id_;
        class_id_ = new List<short>();
        for(int __idx_4 = 0; __idx_4 < src.class_id_.Count; __idx_4++)
        {
            short __elem_4;
            __elem_4 = src.class_id_[__idx_4];
            class_id_.Add(__elem_4);
        }
    }

    /// <summary>
    /// Example: field 1 as I16 7 and field 2 as a list of I16 with count 2 holding 30 and 31 give
    /// tactic_id_ 7 and class_id_ [30, 31]; if field 2 is missing, the previous list stays.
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
                    if (field.Type == TType.I16) {
                        tactic_id_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        class_id_ = new List<short>();
                        TList _list_5 = iprot.ReadListBegin();
                        for(int _i_5 = 0; _i_5 < _list_5.Count; _i_5++)
                        {
                            short _elem_5;
                            _elem_5 = iprot.ReadI16();
                            class_id_.Add(_elem_5);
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
    /// tactic_id_ always goes out; the list header needs the I16 element tag, since the other side
    /// reads each element with ReadI16.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("NpcGenTacticData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "tactic_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(tactic_id_);
        oprot.WriteFieldEnd();
        if (class_id_ != null) {
            field.Name = "class_id_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.I16, class_id_.Count));
            for(int __idx_6 = 0; __idx_6 < class_id_.Count; __idx_6++)
            {
                oprot.WriteI16(class_id_[__idx_6]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Item bag of a player; items_use_count_ counts the uses of each item class, items_ holds its items by guid.
/// </summary>
public class BagData : TBase
{
    /// <summary>
    /// Keys are i32 and counts i16 on the wire, so one count holds at most 32767.
    /// </summary>
    public Map<int, short> items_use_count_ = new Map<int, short>(0);
    /// <summary>
    /// Keyed by an i64; each value is an ItemDataBase, whose own Read, Write and copying
    /// constructor carry the item.
    /// </summary>
    public Map<long, ItemDataBase> items_ = new Map<long, ItemDataBase>(0);

    public BagData()
    {
    }

    /// <summary>
    /// The field initializers create both maps first; Clone then works on those maps rather than
    /// making new ones.
    /// </summary>
    public BagData(BagData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Unlike the other classes here, Clone keeps its own map objects and calls Reset on them with
    /// src's counts before copying entries, so code holding a reference to either map sees the
    /// copied content. Counts are copied as values; items go through ItemDataBase's copying
    /// constructor, a new object per guid.
    /// </summary>
    public void Clone(BagData src)
    {
        items_use_count_.Reset(src.items_use_count_.Count);
        for (Map<int, short>.Enumerator _i = src.items_use_count_.GetEnumerator(); _i.MoveNext(); )
        {
            items_use_count_[_i.Current.Key] = _i.Current.Value;
        }
        items_.Reset(src.items_.Count);
        for (Map<long, ItemDataBase>.Enumerator _i = src.items_.GetEnumerator(); _i.MoveNext(); )
        {
            items_[_i.Current.Key] = new ItemDataBase(_i.Current.Value);
        }
    }

    /// <summary>
    /// Fields 1 and 2 are read into the existing maps after Reset with the header count, not into
    /// new maps; a field that doesn't arrive leaves its map as it was.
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
                    if (field.Type == TType.Map) {
                        TMap _map = iprot.ReadMapBegin();
                        items_use_count_.Reset(_map.Count);
                        for (int _i = 0; _i < _map.Count; ++_i)
                        {
                            int _key = 0;
                            short _value = 0;
                            // Key then value, i32 then i16, mirroring Write; the header's own type
                            // tags are not consulted.
                            _key = iprot.ReadI32();
                            _value = iprot.ReadI16();
                            items_use_count_[_key] = _value;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        TMap _map = iprot.ReadMapBegin();
                        items_.Reset(_map.Count);
                        for (int _i = 0; _i < _map.Count; ++_i)
                        {
                            // The i64 key precedes each item struct, and ItemDataBase.Read
                            // consumes that struct, so the next key starts right after it.
                            long _key = iprot.ReadI64();
                            ItemDataBase _value = new ItemDataBase();
                            _value.Read(iprot);
                            items_[_key] = _value;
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

    /// <summary>
    /// Each map is written only when non-null; the foreach walks the map's KeyValuePair
    /// enumeration, so entries go out in that order, which Read doesn't rely on.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("BagData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (items_use_count_ != null) {
            field.Name = "items_use_count_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            // The I32 and I16 tags must match the WriteI32 and WriteI16 pair below and the ReadI32
            // and ReadI16 pair in Read; changing one side alone misaligns the rest of the stream.
            oprot.WriteMapBegin(new TMap(TType.I32, TType.I16, items_use_count_.Count));
            foreach (KeyValuePair<int, short> _iter in items_use_count_)
            {
                oprot.WriteI32(_iter.Key);
                oprot.WriteI16(_iter.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (items_ != null) {
            field.Name = "items_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, items_.Count));
            foreach (KeyValuePair<long, ItemDataBase> _iter in items_)
            {
                oprot.WriteI64(_iter.Key);
                _iter.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Servant (hero) bag of a player: its servants by guid, the fighting and assisting ones by slot.
/// </summary>
public class ServantBagData : TBase
{
    /// <summary>
    /// Bool field 1, always written, even when false.
    /// </summary>
    public bool is_first_seek_hero_ = false;
    /// <summary>
    /// short to short map, field 2; Clone copies its entries as values.
    /// </summary>
    public Map<short, short> seek_hero_column_ = new Map<short, short>(0);
    /// <summary>
    /// short to i32 map, field 3.
    /// </summary>
    public Map<short, int> covenant_ = new Map<short, int>(0);
    /// <summary>
    /// Servants by i64 guid, field 4; each ServantItemData is read, written and cloned by its own
    /// class.
    /// </summary>
    public Map<long, ServantItemData> items_ = new Map<long, ServantItemData>(0);
    /// <summary>
    /// Slot number as a signed byte to the servant in it; fight and assist slots are two separate
    /// maps of the same shape, fields 5 and 6.
    /// </summary>
    public Map<sbyte, ServantRune> fight_servant_guid_ = new Map<sbyte, ServantRune>(0);
    public Map<sbyte, ServantRune> assist_servant_guid_ = new Map<sbyte, ServantRune>(0);

    public ServantBagData()
    {
    }

    /// <summary>
    /// Field initializers run first, but Clone puts new maps in every container field anyway.
    /// </summary>
    public ServantBagData(ServantBagData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the flag and builds five new maps; the primitive maps copy their entries, while
    /// servant items and both slot maps get a new object per entry through that object's Clone, so
    /// slots in the copy can change without touching src.
    /// </summary>
    public void Clone(ServantBagData src)
    {
        is_first_seek_hero_ = src.is_first_seek_hero_;
        seek_hero_column_ = new Map<short, short>(0);
        Map<short, short>.Enumerator __pos_1 = src.seek_hero_column_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            short __value_1;
            __value_1 = __pos_1.Current.Value;
            seek_hero_column_[__pos_1.Current.Key] = __value_1;
        }
        covenant_ = new Map<short, int>(0);
        Map<short, int>.Enumerator __pos_2 = src.covenant_.GetEnumerator();
        while(__pos_2.MoveNext())
        {
            int __value_2;
            __value_2 = __pos_2.Current.Value;
            covenant_[__pos_2.Current.Key] = __value_2;
        }
        items_ = new Map<long, ServantItemData>(0);
        Map<long, ServantItemData>.Enumerator __pos_3 = src.items_.GetEnumerator();
        while(__pos_3.MoveNext())
        {
            ServantItemData __value_3;
            __value_3 = new ServantItemData();
            __value_3.Clone(__pos_3.Current.Value);
            items_[__pos_3.Current.Key] = __value_3;
        }
        fight_servant_guid_ = new Map<sbyte, ServantRune>(0);
        Map<sbyte, ServantRune>.Enumerator __pos_4 = src.fight_servant_guid_.GetEnumerator();
        while(__pos_4.MoveNext())
        {
            ServantRune __value_4;
            __value_4 = new ServantRune();
            __value_4.Clone(__pos_4.Current.Value);
            fight_servant_guid_[__pos_4.Current.Key] = __value_4;
        }
        assist_servant_guid_ = new Map<sbyte, ServantRune>(0);
        Map<sbyte, ServantRune>.Enumerator __pos_5 = src.assist_servant_guid_.GetEnumerator();
        while(__pos_5.MoveNext())
        {
            ServantRune __value_5;
            __value_5 = new ServantRune();
            __value_5.Clone(__pos_5.Current.Value);
            assist_servant_guid_[__pos_5.Current.Key] = __value_5;
        }
    }

    /// <summary>
    /// Each of the five maps is replaced only when its field arrives under the Map tag; e.g. a
    /// stream holding just field 5 rebuilds the fight slots and leaves the other maps and the flag
    /// as they were.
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
                    // TType.Bool matches WriteBool in Write; a flag sent under another tag is
                    // skipped.
                    if (field.Type == TType.Bool) {
                        is_first_seek_hero_ = iprot.ReadBool();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        seek_hero_column_ = new Map<short, short>(0);
                        TMap _map_6 = iprot.ReadMapBegin();
                        seek_hero_column_.Reset(_map_6.Count);
                        for(int _i_6 = 0; _i_6 < _map_6.Count; _i_6++)
                        {
                            short _key_6;
                            short _val_6;
                            _key_6 = iprot.ReadI16();
                            _val_6 = iprot.ReadI16();
                            seek_hero_column_[_key_6] = _val_6;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Map) {
                        covenant_ = new Map<short, int>(0);
                        TMap _map_7 = iprot.ReadMapBegin();
                        covenant_.Reset(_map_7.Count);
                        for(int _i_7 = 0; _i_7 < _map_7.Count; _i_7++)
                        {
                            short _key_7;
                            int _val_7;
                            _key_7 = iprot.ReadI16();
                            _val_7 = iprot.ReadI32();
                            covenant_[_key_7] = _val_7;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Map) {
                        items_ = new Map<long, ServantItemData>(0);
                        TMap _map_8 = iprot.ReadMapBegin();
                        items_.Reset(_map_8.Count);
                        for(int _i_8 = 0; _i_8 < _map_8.Count; _i_8++)
                        {
                            long _key_8;
                            ServantItemData _val_8;
                            _key_8 = iprot.ReadI64();
                            _val_8 = new ServantItemData();
                            _val_8.Read(iprot);
                            items_[_key_8] = _val_8;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Map) {
                        fight_servant_guid_ = new Map<sbyte, ServantRune>(0);
                        TMap _map_9 = iprot.ReadMapBegin();
                        fight_servant_guid_.Reset(_map_9.Count);
                        for(int _i_9 = 0; _i_9 < _map_9.Count; _i_9++)
                        {
                            sbyte _key_9;
                            ServantRune _val_9;
                            // Slot keys come as one signed byte, matching the Byte key tag and
                            // WriteByte in Write.
                            _key_9 = iprot.ReadByte();
                            _val_9 = new ServantRune();
                            _val_9.Read(iprot);
                            fight_servant_guid_[_key_9] = _val_9;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Map) {
                        assist_servant_guid_ = new Map<sbyte, ServantRune>(0);
                        TMap _map_10 = iprot.ReadMapBegin();
                        assist_servant_guid_.Reset(_map_10.Count);
                        for(int _i_10 = 0; _i_10 < _map_10.Count; _i_10++)
                        {
                            sbyte _key_10;
                            ServantRune _val_10;
                            _key_10 = iprot.ReadByte();
                            _val_10 = new ServantRune();
                            _val_10.Read(iprot);
                            assist_servant_guid_[_key_10] = _val_10;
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

    /// <summary>
    /// The flag always goes out and each map only when non-null. Each map header names the tags
    /// Read assumes: I16/I16, I16/I32, I64/Struct, Byte/Struct and Byte/Struct for fields 2 to 6.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantBagData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "is_first_seek_hero_";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(is_first_seek_hero_);
        oprot.WriteFieldEnd();
        if (seek_hero_column_ != null) {
            field.Name = "seek_hero_column_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, seek_hero_column_.Count));
            Map<short, short>.Enumerator __pos_11 = seek_hero_column_.GetEnumerator();
            while(__pos_11.MoveNext())
            {
                oprot.WriteI16(__pos_11.Current.Key);
                oprot.WriteI16(__pos_11.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (covenant_ != null) {
            field.Name = "covenant_";
            field.Type = TType.Map;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.I32, covenant_.Count));
            Map<short, int>.Enumerator __pos_12 = covenant_.GetEnumerator();
            while(__pos_12.MoveNext())
            {
                oprot.WriteI16(__pos_12.Current.Key);
                oprot.WriteI32(__pos_12.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (items_ != null) {
            field.Name = "items_";
            field.Type = TType.Map;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, items_.Count));
            Map<long, ServantItemData>.Enumerator __pos_13 = items_.GetEnumerator();
            while(__pos_13.MoveNext())
            {
                oprot.WriteI64(__pos_13.Current.Key);
                __pos_13.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (fight_servant_guid_ != null) {
            field.Name = "fight_servant_guid_";
            field.Type = TType.Map;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            // Example: slots 0 and 1 filled give a header with count 2, then byte 0, a ServantRune
            // struct, byte 1, a ServantRune struct.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, fight_servant_guid_.Count));
            Map<sbyte, ServantRune>.Enumerator __pos_14 = fight_servant_guid_.GetEnumerator();
            while(__pos_14.MoveNext())
            {
                oprot.WriteByte(__pos_14.Current.Key);
                __pos_14.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (assist_servant_guid_ != null) {
            field.Name = "assist_servant_guid_";
            field.Type = TType.Map;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, assist_servant_guid_.Count));
            Map<sbyte, ServantRune>.Enumerator __pos_15 = assist_servant_guid_.GetEnumerator();
            while(__pos_15.MoveNext())
            {
                oprot.WriteByte(__pos_15.Current.Key);
                __pos_15.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// A servant put in a slot: its guid and class.
/// </summary>
public class ServantRune : TBase
{
    /// <summary>
    /// i64 field 1, always written.
    /// </summary>
    public long guid_ = 0L;
    /// <summary>
    /// i16 field 2, always written.
    /// </summary>
    public short class_id_ = 0;

    public ServantRune()
    {
    }

    public ServantRune(ServantRune src)
    {
        Clone(src);
    }

    /// <summary>
    /// Both fields are values, so two assignments make a full copy.
    /// </summary>
    public void Clone(ServantRune src)
    {
        guid_ = src.guid_;
        class_id_ = src.class_id_;
    }

    /// <summary>
    /// A field under a mismatched tag is skipped, so e.g. a guid sent as I32 leaves guid_ unchanged
    /// rather than being widened.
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

    /// <summary>
    /// Writes both fields unconditionally, then Stop; a default ServantRune thus writes guid 0 and
    /// class 0, the same bytes as a sent zero.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("ServantRune");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "guid_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(guid_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Head of one email; the flags are 0 or 1.
/// </summary>
public class EmailInfo : TBase
{
    /// <summary>
    /// i32 field 1, always written.
    /// </summary>
    public int email_id_ = 0;
    /// <summary>
    /// The only reference field: Write leaves field 2 out when it is null, and Clone copies the
    /// reference, which gives an independent copy because .NET strings can't change in place.
    /// </summary>
    public string subject_ = "";
    /// <summary>
    /// Carried as a plain i64, field 3, and not interpreted here.
    /// </summary>
    public long received_time_ = 0L;
    /// <summary>
    /// Each flag is a signed byte on the wire, fields 4, 5 and 6 in this order, always written.
    /// </summary>
    public sbyte be_read_ = 0;
    public sbyte contain_attachment_ = 0;
    public sbyte get_attachment_ = 0;

    public EmailInfo()
    {
    }

    public EmailInfo(EmailInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Every field is a value or a string, so plain assignment gives an independent copy.
    /// </summary>
    public void Clone(EmailInfo src)
    {
        email_id_ = src.email_id_;
        subject_ = src.subject_;
        received_time_ = src.received_time_;
        be_read_ = src.be_read_;
        contain_attachment_ = src.contain_attachment_;
        get_attachment_ = src.get_attachment_;
    }

    /// <summary>
    /// Field 2 is decoded by the protocol's ReadString; when it is missing, the current subject
    /// stays.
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
                        email_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        subject_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I64) {
                        received_time_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Byte) {
                        be_read_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Byte) {
                        contain_attachment_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Byte) {
                        get_attachment_ = iprot.ReadByte();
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
    /// Fields 1 and 3 to 6 always go out; field 2 only with a non-null subject.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("EmailInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "email_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(email_id_);
        oprot.WriteFieldEnd();
        if (subject_ != null) {
            field.Name = "subject_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(subject_);
            oprot.WriteFieldEnd();
        }
        field.Name = "received_time_";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(received_time_);
        oprot.WriteFieldEnd();
        field.Name = "be_read_";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(be_read_);
        oprot.WriteFieldEnd();
        field.Name = "contain_attachment_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(contain_attachment_);
        oprot.WriteFieldEnd();
        field.Name = "get_attachment_";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(get_attachment_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Task state of one task kind (main, daily, achievement, emperor).
/// </summary>
public class TaskInfo : TBase
{
    /// <summary>
    /// Task state by short id, field 1; each value is a TaskStateInfo struct handled by its own
    /// class.
    /// </summary>
    public Map<short, TaskStateInfo> task_states_ = new Map<short, TaskStateInfo>(0);
    /// <summary>
    /// Task ids as shorts in list order, field 2; a List keeps duplicates as they arrive.
    /// </summary>
    public List<short> delivered_ = new List<short>();
    /// <summary>
    /// i64 keys to i32 values, field 3; this class gives neither a meaning.
    /// </summary>
    public Map<long, int> track_datas_ = new Map<long, int>(0);

    public TaskInfo()
    {
    }

    public TaskInfo(TaskInfo src)
    {
        Clone(src);
    }

    /// <summary>
    /// Builds three new containers; task states get a new TaskStateInfo each via its Clone, while
    /// the id list and the tracking map copy values, so the copy shares no container with src.
    /// </summary>
    public void Clone(TaskInfo src)
    {
        task_states_ = new Map<short, TaskStateInfo>(0);
        Map<short, TaskStateInfo>.Enumerator __pos_1 = src.task_states_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            TaskStateInfo __value_1;
            __value_1 = new TaskStateInfo();
            __value_1.Clone(__pos_1.Current.Value);
            task_states_[__pos_1.Current.Key] = __value_1;
        }
        delivered_ = new List<short>();
        for(int __idx_2 = 0; __idx_2 < src.delivered_.Count; __idx_2++)
        {
            short __elem_2;
            __elem_2 = src.delivered_[__idx_2];
            delivered_.Add(__elem_2);
        }
        track_datas_ = new Map<long, int>(0);
        Map<long, int>.Enumerator __pos_3 = src.track_datas_.GetEnumerator();
        while(__pos_3.MoveNext())
        {
            int __value_3;
            __value_3 = __pos_3.Current.Value;
            track_datas_[__pos_3.Current.Key] = __value_3;
        }
    }

    /// <summary>
    /// Each container is replaced only when its field arrives under the right tag; the rest keep
    /// their contents. Example: a stream with only field 2 holding 4, 4, 9 sets delivered_ to
    /// exactly those three shorts, duplicate included.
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
                    if (field.Type == TType.Map) {
                        task_states_ = new Map<short, TaskStateInfo>(0);
                        TMap _map_4 = iprot.ReadMapBegin();
                        task_states_.Reset(_map_4.Count);
                        for(int _i_4 = 0; _i_4 < _map_4.Count; _i_4++)
                        {
                            short _key_4;
                            TaskStateInfo _val_4;
                            _key_4 = iprot.ReadI16();
                            _val_4 = new TaskStateInfo();
                            _val_4.Read(iprot);
                            task_states_[_key_4] = _val_4;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        delivered_ = new List<short>();
                        TList _list_5 = iprot.ReadListBegin();
                        for(int _i_5 = 0; _i_5 < _list_5.Count; _i_5++)
                        {
                            short _elem_5;
                            _elem_5 = iprot.ReadI16();
                            delivered_.Add(_elem_5);
                        }
                        iprot.ReadListEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.Map) {
                        track_datas_ = new Map<long, int>(0);
                        TMap _map_6 = iprot.ReadMapBegin();
                        track_datas_.Reset(_map_6.Count);
                        for(int _i_6 = 0; _i_6 < _map_6.Count; _i_6++)
                        {
                            long _key_6;
                            int _val_6;
                            _key_6 = iprot.ReadI64();
                            _val_6 = iprot.ReadI32();
                            track_datas_[_key_6] = _val_6;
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

    /// <summary>
    /// Each container is written only when non-null; an empty delivered_ still goes out as a list
    /// header with count 0, and Read then replaces the reader's list with a new empty one.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("TaskInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (task_states_ != null) {
            field.Name = "task_states_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, task_states_.Count));
            Map<short, TaskStateInfo>.Enumerator __pos_7 = task_states_.GetEnumerator();
            while(__pos_7.MoveNext())
            {
                oprot.WriteI16(__pos_7.Current.Key);
                __pos_7.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        if (delivered_ != null) {
            field.Name = "delivered_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new TList(TType.I16, delivered_.Count));
            for(int __idx_8 = 0; __idx_8 < delivered_.Count; __idx_8++)
            {
                oprot.WriteI16(delivered_[__idx_8]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        if (track_datas_ != null) {
            field.Name = "track_datas_";
            field.Type = TType.Map;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            // The I64 and I32 tags here must match the ReadI64 and ReadI32 pair in Read.
            oprot.WriteMapBegin(new TMap(TType.I64, TType.I32, track_datas_.Count));
            Map<long, int>.Enumerator __pos_9 = track_datas_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                oprot.WriteI64(__pos_9.Current.Key);
                oprot.WriteI32(__pos_9.Current.Value);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// How many of one commodity the player has bought.
/// </summary>
public class PurchaseLimitData : TBase
{
    /// <summary>
    /// The only field, i32 field 1, always written.
    /// </summary>
    public int num_ = 0;

    public PurchaseLimitData()
    {
    }

    public PurchaseLimitData(PurchaseLimitData src)
    {
        Clone(src);
    }

    public void Clone(PurchaseLimitData src)
    {
        num_ = src.num_;
    }

    /// <summary>
    /// With field 1 absent or under another tag, num_ keeps its value, so a freshly built object
    /// stays at 0.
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
                        num_ = iprot.ReadI32();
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
        TStruct struc = new TStruct("PurchaseLimitData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "num_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(num_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Mission progress of a player.
/// </summary>
public class MissionTrack : TBase
{
    /// <summary>
    /// i32 field 1, always written.
    /// </summary>
    public int stars_count_ = 0;
    /// <summary>
    /// Records by signed-byte key, field 2, so keys -128 to 127 are all that fit.
    /// </summary>
    public Map<sbyte, MissionRecord> mission_data_ = new Map<sbyte, MissionRecord>(0);

    public MissionTrack()
    {
    }

    public MissionTrack(MissionTrack src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the star count and rebuilds the record map with a new MissionRecord per key via its
    /// Clone.
    /// </summary>
    public void Clone(MissionTrack src)
    {
        stars_count_ = src.stars_count_;
        mission_data_ = new Map<sbyte, MissionRecord>(0);
        Map<sbyte, MissionRecord>.Enumerator __pos_7 = src.mission_data_.GetEnumerator();
        while(__pos_7.MoveNext())
        {
            MissionRecord __value_7;
            __value_7 = new MissionRecord();
            __value_7.Clone(__pos_7.Current.Value);
            mission_data_[__pos_7.Current.Key] = __value_7;
        }
    }

    /// <summary>
    /// stars_count_ and mission_data_ are independent: either may arrive without the other, and the
    /// one that doesn't keeps its value.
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
                        stars_count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Map) {
                        mission_data_ = new Map<sbyte, MissionRecord>(0);
                        TMap _map_8 = iprot.ReadMapBegin();
                        mission_data_.Reset(_map_8.Count);
                        for(int _i_8 = 0; _i_8 < _map_8.Count; _i_8++)
                        {
                            sbyte _key_8;
                            MissionRecord _val_8;
                            _key_8 = iprot.ReadByte();
                            _val_8 = new MissionRecord();
                            _val_8.Read(iprot);
                            mission_data_[_key_8] = _val_8;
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
        TStruct struc = new TStruct("MissionTrack");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "stars_count_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(stars_count_);
        oprot.WriteFieldEnd();
        if (mission_data_ != null) {
            field.Name = "mission_data_";
            field.Type = TType.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // The sbyte key is written with WriteByte and read back with ReadByte, matching the
            // Byte key tag in this header.
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, mission_data_.Count));
            Map<sbyte, MissionRecord>.Enumerator __pos_9 = mission_data_.GetEnumerator();
            while(__pos_9.MoveNext())
            {
                oprot.WriteByte(__pos_9.Current.Key);
                __pos_9.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Hegemony state of a player, or of the opponent (player_id_ -1 for an AI one): its buildings, the match lock, its points, the protection end time and its battle records.
/// </summary>
public class HegemonyData : TBase
{
    /// <summary>
    /// Stored and sent as is; no code here branches on its value.
    /// </summary>
    public long player_id_ = 0L;
    /// <summary>
    /// Written only when non-null, field 2; Clone copies the reference, a full copy for an
    /// immutable string.
    /// </summary>
    public string player_name_ = "";
    /// <summary>
    /// ai_type_ and team_fight_point_ are i32 fields 3 and 4, always written.
    /// </summary>
    public int ai_type_ = 0;
    public int team_fight_point_ = 0;
    /// <summary>
    /// Buildings by signed-byte key, field 5; each HegemonyBuildData is cloned, read and written by
    /// its own class.
    /// </summary>
    public Map<sbyte, HegemonyBuildData> builds_ = new Map<sbyte, HegemonyBuildData>(0);
    /// <summary>
    /// Signed byte field 6; this class only reads and writes it.
    /// </summary>
    public sbyte lock_ = 0;
    /// <summary>
    /// i16 field 7, so it holds -32768 to 32767.
    /// </summary>
    public short point_ = 0;
    /// <summary>
    /// i64 field 8, carried without conversion.
    /// </summary>
    public long protect_time_ = 0L;
    /// <summary>
    /// Records in list order, field 9; Read appends them in stream order and Write sends them by
    /// index.
    /// </summary>
    public List<BattleRecord> battle_record_ = new List<BattleRecord>();

    public HegemonyData()
    {
    }

    public HegemonyData(HegemonyData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the scalar fields and the name reference, then rebuilds the building map and the
    /// record list with a new object per entry through that entry's Clone, so src's buildings and
    /// records can change without reaching the copy.
    /// </summary>
    public void Clone(HegemonyData src)
    {
        player_id_ = src.player_id_;
        player_name_ = src.player_name_;
        ai_type_ = src.ai_type_;
        team_fight_point_ = src.team_fight_point_;
        builds_ = new Map<sbyte, HegemonyBuildData>(0);
        Map<sbyte, HegemonyBuildData>.Enumerator __pos_1 = src.builds_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            HegemonyBuildData __value_1;
            __value_1 = new HegemonyBuildData();
            __value_1.Clone(__pos_1.Current.Value);
            builds_[__pos_1.Current.Key] = __value_1;
        }
        lock_ = src.lock_;
        point_ = src.point_;
        protect_time_ = src.protect_time_;
        battle_record_ = new List<BattleRecord>();
        for(int __idx_2 = 0; __idx_2 < src.battle_record_.Count; __idx_2++)
        {
            BattleRecord __elem_2;
            __elem_2 = new BattleRecord();
            __elem_2.Clone(src.battle_record_[__idx_2]);
            battle_record_.Add(__elem_2);
        }
    }

    /// <summary>
    /// Nine fields, each taken only under its expected tag; the building map and the record list
    /// are replaced when they arrive, and any field that doesn't arrive keeps its current value,
    /// which matters when one instance is read more than once.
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
                        player_id_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        player_name_ = iprot.ReadString();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        ai_type_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        team_fight_point_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Map) {
                        builds_ = new Map<sbyte, HegemonyBuildData>(0);
                        TMap _map_3 = iprot.ReadMapBegin();
                        builds_.Reset(_map_3.Count);
                        for(int _i_3 = 0; _i_3 < _map_3.Count; _i_3++)
                        {
                            sbyte _key_3;
                            HegemonyBuildData _val_3;
                            _key_3 = iprot.ReadByte();
                            _val_3 = new HegemonyBuildData();
                            _val_3.Read(iprot);
                            builds_[_key_3] = _val_3;
                        }
                        iprot.ReadMapEnd();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Byte) {
                        lock_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I16) {
                        point_ = iprot.ReadI16();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I64) {
                        protect_time_ = iprot.ReadI64();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.List) {
                        battle_record_ = new List<BattleRecord>();
                        TList _list_4 = iprot.ReadListBegin();
                        for(int _i_4 = 0; _i_4 < _list_4.Count; _i_4++)
                        {
                            BattleRecord _elem_4;
                            _elem_4 = new BattleRecord();
                            _elem_4.Read(iprot);
                            battle_record_.Add(_elem_4);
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
    /// Fields 1, 3, 4, 6, 7 and 8 always go out; player_name_, builds_ and battle_record_ are left
    /// out when null. Fields go out in id order, though Read accepts them in any order.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("HegemonyData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        if (player_name_ != null) {
            field.Name = "player_name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(player_name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "ai_type_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ai_type_);
        oprot.WriteFieldEnd();
        field.Name = "team_fight_point_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(team_fight_point_);
        oprot.WriteFieldEnd();
        if (builds_ != null) {
            field.Name = "builds_";
            field.Type = TType.Map;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, builds_.Count));
            Map<sbyte, HegemonyBuildData>.Enumerator __pos_5 = builds_.GetEnumerator();
            while(__pos_5.MoveNext())
            {
                oprot.WriteByte(__pos_5.Current.Key);
                __pos_5.Current.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "lock_";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(lock_);
        oprot.WriteFieldEnd();
        field.Name = "point_";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(point_);
        oprot.WriteFieldEnd();
        field.Name = "protect_time_";
        field.Type = TType.I64;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(protect_time_);
        oprot.WriteFieldEnd();
        if (battle_record_ != null) {
            field.Name = "battle_record_";
            field.Type = TType.List;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            // The Struct element tag and the count come first, then each record's own struct with
            // its Stop.
            oprot.WriteListBegin(new TList(TType.Struct, battle_record_.Count));
            for(int __idx_6 = 0; __idx_6 < battle_record_.Count; __idx_6++)
            {
                battle_record_[__idx_6].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// One commodity of the mystery shop.
/// </summary>
public class SecretGoodsData : TBase
{
    /// <summary>
    /// Five value fields, ids 1 to 5 in declaration order; Write always sends all of them.
    /// </summary>
    public int commodity_id_ = 0;
    public int count_ = 0;
    public int price_ = 0;
    /// <summary>
    /// half_state_ and buy_times_limit_ are signed bytes on the wire, so each holds -128 to 127.
    /// </summary>
    public sbyte half_state_ = 0;
    public sbyte buy_times_limit_ = 0;

    public SecretGoodsData()
    {
    }

    public SecretGoodsData(SecretGoodsData src)
    {
        Clone(src);
    }

    /// <summary>
    /// All fields are values, so assignment gives an independent copy.
    /// </summary>
    public void Clone(SecretGoodsData src)
    {
        commodity_id_ = src.commodity_id_;
        count_ = src.count_;
        price_ = src.price_;
        half_state_ = src.half_state_;
        buy_times_limit_ = src.buy_times_limit_;
    }

    /// <summary>
    /// Example: a stream holding field 3 as I32 500 and field 4 as I32 1 sets price_ to 500 and
    /// skips field 4, since half_state_ is only taken under the Byte tag.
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
                        commodity_id_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        count_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        price_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.Byte) {
                        half_state_ = iprot.ReadByte();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.Byte) {
                        buy_times_limit_ = iprot.ReadByte();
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
    /// Ids and tags here are the contract with Read: I32 for fields 1 to 3, Byte for 4 and 5.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SecretGoodsData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "commodity_id_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(commodity_id_);
        oprot.WriteFieldEnd();
        field.Name = "count_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(count_);
        oprot.WriteFieldEnd();
        field.Name = "price_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(price_);
        oprot.WriteFieldEnd();
        field.Name = "half_state_";
        field.Type = TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(half_state_);
        oprot.WriteFieldEnd();
        field.Name = "buy_times_limit_";
        field.Type = TType.Byte;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(buy_times_limit_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// The two equipment ids of the split shop.
/// </summary>
public class SplitItemData : TBase
{
    /// <summary>
    /// Two i32 fields, ids 1 and 2, both always written.
    /// </summary>
    public int equip_id1_ = 0;
    public int equip_id2_ = 0;

    public SplitItemData()
    {
    }

    public SplitItemData(SplitItemData src)
    {
        Clone(src);
    }

    /// <summary>
    /// Two value copies make a full copy.
    /// </summary>
    public void Clone(SplitItemData src)
    {
        equip_id1_ = src.equip_id1_;
        equip_id2_ = src.equip_id2_;
    }

    /// <summary>
    /// Either id may arrive alone and the other keeps its value; an unknown id such as 3 is
    /// skipped, so reading continues after it.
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
                        equip_id1_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        equip_id2_ = iprot.ReadI32();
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
    /// Writes field 1, field 2, then Stop; with both at 0 the struct still carries two fields
    /// rather than an empty body.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SplitItemData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "equip_id1_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(equip_id1_);
        oprot.WriteFieldEnd();
        field.Name = "equip_id2_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(equip_id2_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
