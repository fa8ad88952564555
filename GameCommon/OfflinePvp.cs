/*
 * Defines serializable records for an offline PvP mode: a ranking entry, per-player state, a robot
 * entry, a rank-to-title band, misc settings and a config that aggregates titles, misc data, a
 * robot pool map and a search index map. Each class pairs a copy constructor and Clone for deep
 * copying with Read and Write, which move its fields through a Thrift TProtocol by numeric field
 * ID, and a ToString for debugging. Read accepts fields in any order, skips unknown IDs or wrong
 * wire types and leaves absent fields at their current values. Write emits fields in ascending ID
 * order, omits null reference fields and ends with a stop marker, which is what ends the matching
 * Read loop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Ranking entry whose wire field IDs are 1 and then 11 to 16; Read and Write must keep the same
/// ID-to-type pairs, or data written by one side is skipped by the other.
/// </summary>
public class OfflinePvpRankData : TBase
{
    /// <summary>
    /// Serialized as I64 under field ID 1.
    /// </summary>
    public long player_id_ = 0L;
    public int rank_ = 0;
    /// <summary>
    /// Created eagerly because Clone and Read call methods on the existing instance instead of
    /// replacing it; Write and ToString check it for null, but Clone and Read do not.
    /// </summary>
    public FightServant servants_ = new FightServant();
    /// <summary>
    /// Starts as an empty string, so Write emits field 13 by default; setting it to null makes
    /// Write omit the field.
    /// </summary>
    public string player_name_ = "";
    public int fight_point_ = 0;
    public int level_ = 0;
    /// <summary>
    /// Held as a short and sent as I16 under ID 16; a peer that sends this ID with another type has
    /// it skipped, and the old value stays.
    /// </summary>
    public short title_ = 0;

    public OfflinePvpRankData()
    {
    }

    /// <summary>
    /// The chained this() runs the field initializers first, so servants_ already exists when Clone
    /// copies into it.
    /// </summary>
    public OfflinePvpRankData(OfflinePvpRankData src)
        : this()
    {
        this.Clone(src);
    }

    /// <summary>
    /// Overwrites every field from src; src and src.player_name_ must be non-null, since
    /// String.Copy throws ArgumentNullException on a null argument.
    /// </summary>
    public void Clone(OfflinePvpRankData src)
    {
        player_id_ = src.player_id_;
        rank_ = src.rank_;
        // Copies into this object's own servants_ instead of sharing the source instance, so later
        // edits to either side don't reach the other.
        servants_.Clone(src.servants_);
        player_name_ = System.String.Copy(src.player_name_);
        fight_point_ = src.fight_point_;
        level_ = src.level_;
        title_ = src.title_;
    }

    /// <summary>
    /// Reads field headers until a Stop header and dispatches on the ID; each known ID is taken
    /// only when its wire type matches, e.g. ID 11 arriving as I32 sets rank_, while ID 11 arriving
    /// as I64 is skipped and rank_ keeps its previous value.
    /// </summary>
    public virtual void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            // A Stop header marks the end of the struct; Write produces it through WriteFieldStop.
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
                case 11:
                    if (field.Type == TType.I32) {
                        rank_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.Struct) {
                        // Fills the existing servants_ in place, so this requires servants_ to be
                        // non-null.
                        servants_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 13:
                    if (field.Type == TType.String) {
                        player_name_ = iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 14:
                    if (field.Type == TType.I32) {
                        fight_point_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 15:
                    if (field.Type == TType.I32) {
                        level_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 16:
                    if (field.Type == TType.I16) {
                        title_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown IDs are skipped by type, so data carrying extra fields can still be
                // read.
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Called after every field, including skipped ones, to keep the protocol reader
            // aligned before the next header.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes scalar fields unconditionally and reference fields only when non-null; an omitted
    /// field leaves the reader's existing value in place.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("OfflinePvpRankData");
        oprot.WriteStructBegin(struc);
        // One TField is reused; Name, Type and ID are reassigned before each WriteFieldBegin, so
        // all three must be set for every field.
        TField field = new TField();
        field.Name = "player_id_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        field.Name = "rank_";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(rank_);
        oprot.WriteFieldEnd();
        // A null servants_ is left out of the stream rather than written as an empty struct.
        if (servants_ != null) {
            field.Name = "servants_";
            field.Type = TType.Struct;
            field.ID = 12;
            oprot.WriteFieldBegin(field);
            servants_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (player_name_ != null) {
            field.Name = "player_name_";
            field.Type = TType.String;
            field.ID = 13;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(player_name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "fight_point_";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(fight_point_);
        oprot.WriteFieldEnd();
        field.Name = "level_";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(level_);
        oprot.WriteFieldEnd();
        field.Name = "title_";
        field.Type = TType.I16;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(title_);
        oprot.WriteFieldEnd();
        // Terminates the field sequence so the reader's loop can stop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Debug text listing fields in ID order; a null servants_ prints as &lt;null&gt;, and a null
    /// player_name_ appends nothing, since StringBuilder.Append ignores a null string.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("OfflinePvpRankData(");
        __sb.Append("player_id_: ");
        __sb.Append(player_id_);
        __sb.Append(",rank_: ");
        __sb.Append(rank_);
        __sb.Append(",servants_: ");
        __sb.Append(servants_== null ? "<null>" : servants_.ToString());
        __sb.Append(",player_name_: ");
        __sb.Append(player_name_);
        __sb.Append(",fight_point_: ");
        __sb.Append(fight_point_);
        __sb.Append(",level_: ");
        __sb.Append(level_);
        __sb.Append(",title_: ");
        __sb.Append(title_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
/// <summary>
/// Per-player state with three value-type fields under IDs 1 to 3; with no reference fields, Write
/// emits all three every time.
/// </summary>
public class OfflinePvP : TBase
{
    public long last_refresh_time_ = 0L;
    /// <summary>
    /// Held as a short and sent as I16, so it is limited to -32768 through 32767.
    /// </summary>
    public short enter_count_ = 0;
    public int rank_ = 0;

    public OfflinePvP()
    {
    }

    public OfflinePvP(OfflinePvP src)
        : this()
    {
        this.Clone(src);
    }

    /// <summary>
    /// All three fields are value types, so plain assignment already gives an independent copy.
    /// </summary>
    public void Clone(OfflinePvP src)
    {
        last_refresh_time_ = src.last_refresh_time_;
        enter_count_ = src.enter_count_;
        rank_ = src.rank_;
    }

    /// <summary>
    /// Same field loop as the ranking entry; reading into a reused instance keeps the old values of
    /// any field the stream lacks.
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
                        last_refresh_time_ = iprot.ReadI64();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    // enter_count_ is accepted only as I16; an I32 under ID 2 is skipped instead
                    // of narrowed.
                    if (field.Type == TType.I16) {
                        enter_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        rank_ = iprot.ReadI32();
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
    /// Emits IDs 1, 2, 3 in order and then the stop marker.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("OfflinePvP");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "last_refresh_time_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(last_refresh_time_);
        oprot.WriteFieldEnd();
        field.Name = "enter_count_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(enter_count_);
        oprot.WriteFieldEnd();
        field.Name = "rank_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(rank_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Debug text only; it is not read back by Read.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("OfflinePvP(");
        __sb.Append("last_refresh_time_: ");
        __sb.Append(last_refresh_time_);
        __sb.Append(",enter_count_: ");
        __sb.Append(enter_count_);
        __sb.Append(",rank_: ");
        __sb.Append(rank_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
/// <summary>
/// Robot entry with four I32 fields under IDs 1 to 4.
/// </summary>
public class OfflineRankRobot : TBase
{
    public int rank_ = 0;
    public int servants_pool_ = 0;
    public int attr_pool_ = 0;
    public int level_ = 0;

    public OfflineRankRobot()
    {
    }

    public OfflineRankRobot(OfflineRankRobot src)
        : this()
    {
        this.Clone(src);
    }

    /// <summary>
    /// Value copies of four ints; no nested objects are involved.
    /// </summary>
    public void Clone(OfflineRankRobot src)
    {
        rank_ = src.rank_;
        servants_pool_ = src.servants_pool_;
        attr_pool_ = src.attr_pool_;
        level_ = src.level_;
    }

    /// <summary>
    /// Each of IDs 1 to 4 must arrive as I32 to be stored; anything else is skipped.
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
                        rank_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        servants_pool_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        attr_pool_ = iprot.ReadI32();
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
                // IDs outside 1 to 4 are skipped, so the struct tolerates added fields.
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Every field is a value type, so all four are written every time.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("OfflineRankRobot");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "rank_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(rank_);
        oprot.WriteFieldEnd();
        field.Name = "servants_pool_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(servants_pool_);
        oprot.WriteFieldEnd();
        field.Name = "attr_pool_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(attr_pool_);
        oprot.WriteFieldEnd();
        field.Name = "level_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(level_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints fields in the same order Write sends them.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("OfflineRankRobot(");
        __sb.Append("rank_: ");
        __sb.Append(rank_);
        __sb.Append(",servants_pool_: ");
        __sb.Append(servants_pool_);
        __sb.Append(",attr_pool_: ");
        __sb.Append(attr_pool_);
        __sb.Append(",level_: ");
        __sb.Append(level_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
/// <summary>
/// Pairs two int bounds with a title string under IDs 1 to 3.
/// </summary>
public class RankTitle : TBase
{
    public int min_rank_ = 0;
    public int max_rank_ = 0;
    /// <summary>
    /// Empty by default, so field 3 is written unless it is set to null.
    /// </summary>
    public string title_ = "";

    public RankTitle()
    {
    }

    public RankTitle(RankTitle src)
        : this()
    {
        this.Clone(src);
    }

    /// <summary>
    /// src.title_ must be non-null, since String.Copy throws ArgumentNullException on null.
    /// </summary>
    public void Clone(RankTitle src)
    {
        min_rank_ = src.min_rank_;
        max_rank_ = src.max_rank_;
        title_ = System.String.Copy(src.title_);
    }

    /// <summary>
    /// Absent or mistyped fields keep their current values; e.g. a stream with only ID 3 leaves
    /// min_rank_ and max_rank_ at 0 on a new instance.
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
                        min_rank_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        max_rank_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    // Only a String-typed ID 3 replaces title_.
                    if (field.Type == TType.String) {
                        title_ = iprot.ReadString();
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
    /// Writes both bounds and then title_ only when non-null.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("RankTitle");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "min_rank_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(min_rank_);
        oprot.WriteFieldEnd();
        field.Name = "max_rank_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(max_rank_);
        oprot.WriteFieldEnd();
        if (title_ != null) {
            field.Name = "title_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(title_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// A null title_ appends nothing after its label.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("RankTitle(");
        __sb.Append("min_rank_: ");
        __sb.Append(min_rank_);
        __sb.Append(",max_rank_: ");
        __sb.Append(max_rank_);
        __sb.Append(",title_: ");
        __sb.Append(title_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
/// <summary>
/// Settings struct whose wire IDs are 4 through 7; IDs 1 to 3 are not read and fall to the skip
/// branch.
/// </summary>
public class OfflinePvPMiscData : TBase
{
    /// <summary>
    /// Sent as I32 under ID 4.
    /// </summary>
    public int daily_enter_count_ = 0;
    public int recovery_item_id_ = 0;
    /// <summary>
    /// Created eagerly because Read and Clone fill the existing instances in place.
    /// </summary>
    public TimeLimit start_time_ = new TimeLimit();
    public TimeLimit end_time_ = new TimeLimit();

    public OfflinePvPMiscData()
    {
    }

    public OfflinePvPMiscData(OfflinePvPMiscData src)
        : this()
    {
        this.Clone(src);
    }

    /// <summary>
    /// Nested times are copied into this object's own instances, so start_time_, end_time_ and both
    /// src counterparts must be non-null.
    /// </summary>
    public void Clone(OfflinePvPMiscData src)
    {
        daily_enter_count_ = src.daily_enter_count_;
        recovery_item_id_ = src.recovery_item_id_;
        start_time_.Clone(src.start_time_);
        end_time_.Clone(src.end_time_);
    }

    /// <summary>
    /// Struct fields 6 and 7 are read into the existing start_time_ and end_time_; a missing field
    /// leaves that object unchanged.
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
                case 4:
                    if (field.Type == TType.I32) {
                        daily_enter_count_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32) {
                        recovery_item_id_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    // Needs start_time_ to be non-null because it reads into it rather than
                    // assigning a new object.
                    if (field.Type == TType.Struct) {
                        start_time_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.Struct) {
                        end_time_.Read(iprot);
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
    /// Scalars first, then each time struct only when non-null, keeping ascending ID order 4 to 7.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("OfflinePvPMiscData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "daily_enter_count_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(daily_enter_count_);
        oprot.WriteFieldEnd();
        field.Name = "recovery_item_id_";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(recovery_item_id_);
        oprot.WriteFieldEnd();
        // A null start_time_ is left out of the stream entirely.
        if (start_time_ != null) {
            field.Name = "start_time_";
            field.Type = TType.Struct;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            start_time_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (end_time_ != null) {
            field.Name = "end_time_";
            field.Type = TType.Struct;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            end_time_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Null nested times print as &lt;null&gt;.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("OfflinePvPMiscData(");
        __sb.Append("daily_enter_count_: ");
        __sb.Append(daily_enter_count_);
        __sb.Append(",recovery_item_id_: ");
        __sb.Append(recovery_item_id_);
        __sb.Append(",start_time_: ");
        __sb.Append(start_time_== null ? "<null>" : start_time_.ToString());
        __sb.Append(",end_time_: ");
        __sb.Append(end_time_== null ? "<null>" : end_time_.ToString());
        __sb.Append(")");
        return __sb.ToString();
    }

}
/// <summary>
/// Aggregate config with IDs 1, 2 and 5 to 9: a map from int to FightServant lists, a RankTitle
/// list, two scalars, two nested structs and an int-to-int map.
/// </summary>
public class OfflinePvPCfg : TBase
{
    /// <summary>
    /// Keyed by int, each value a list of FightServant; sent as a Thrift map of I32 to List of
    /// Struct under ID 1.
    /// </summary>
    public Map<int, List<FightServant>> offline_rank_robot_pool_ = new Map<int, List<FightServant>>(0);
    /// <summary>
    /// Order is kept on the wire, since Write sends elements by index and Read appends them in
    /// arrival order.
    /// </summary>
    public List<RankTitle> titles_ = new List<RankTitle>();
    public short scene_no_ = 0;
    public int challenge_time_ = 0;
    public OfflinePvPMiscData misc_data_ = new OfflinePvPMiscData();
    public GeneralRewardPool reward_pool_ = new GeneralRewardPool();
    /// <summary>
    /// int-to-int map under ID 9; Clone and Read copy it entry by entry.
    /// </summary>
    public Map<int, int> offline_pvp_serach_index_ = new Map<int, int>(0);

    public OfflinePvPCfg()
    {
    }

    public OfflinePvPCfg(OfflinePvPCfg src)
        : this()
    {
        this.Clone(src);
    }

    /// <summary>
    /// Deep copy: every map entry gets a new list, and every FightServant and RankTitle is a fresh
    /// Clone, so no collection or element is shared with src.
    /// </summary>
    public void Clone(OfflinePvPCfg src)
    {
        // Reset receives the source count before the entries are inserted.
        offline_rank_robot_pool_.Reset(src.offline_rank_robot_pool_.Count);
        Map<int, List<FightServant>>.Enumerator __pos_0 = src.offline_rank_robot_pool_.GetEnumerator();
        while(__pos_0.MoveNext())
        {
            int __key_0;
            List<FightServant> __value_0;

            __key_0 = default(int);
            // A new list per key keeps each key's servants separate from the source list.
            __value_0 = new List<FightServant>();
            __key_0 = __pos_0.Current.Key;
            __value_0.Clear();
            // Sizing the list to the source count up front avoids regrowth while it is filled.
            __value_0.Capacity = __pos_0.Current.Value.Count;
            for(int __idx_0 = 0; __idx_0 < __pos_0.Current.Value.Count; __idx_0++)
            {
                FightServant __elem_0;

                __elem_0 = new FightServant();
                // Each servant is cloned into a new object instead of copying the reference.
                __elem_0.Clone(__pos_0.Current.Value[__idx_0]);
                __value_0.Add(__elem_0);
            }
            // Stores the finished list under the same key as in the source.
            offline_rank_robot_pool_[__key_0] = __value_0;
        }
        // Clearing first leaves exactly src's titles in src's order.
        titles_.Clear();
        titles_.Capacity = src.titles_.Count;
        for(int __idx_0 = 0; __idx_0 < src.titles_.Count; __idx_0++)
        {
            RankTitle __elem_0;

            __elem_0 = new RankTitle();
            __elem_0.Clone(src.titles_[__idx_0]);
            titles_.Add(__elem_0);
        }
        scene_no_ = src.scene_no_;
        challenge_time_ = src.challenge_time_;
        // Nested structs are copied into the existing misc_data_ and reward_pool_, which must be
        // non-null.
        misc_data_.Clone(src.misc_data_);
        reward_pool_.Clone(src.reward_pool_);
        // Plain ints need no per-entry cloning; the key and value are copied as values.
        offline_pvp_serach_index_.Reset(src.offline_pvp_serach_index_.Count);
        Map<int, int>.Enumerator __pos_1 = src.offline_pvp_serach_index_.GetEnumerator();
        while(__pos_1.MoveNext())
        {
            int __key_0;
            int __value_0;

            __key_0 = default(int);
            __value_0 = default(int);
            __key_0 = __pos_1.Current.Key;
            __value_0 = __pos_1.Current.Value;
            offline_pvp_serach_index_[__key_0] = __value_0;
        }
    }

    /// <summary>
    /// Collections are rebuilt only when their field is present; an absent ID 1, 2 or 9 keeps the
    /// current contents.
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
                        {
                            // Clearing before reading makes the map hold only the stream's entries
                            // once field 1 is present.
                            offline_rank_robot_pool_.Clear();
                            // Layout is a map header with a count, then for each entry an I32 key,
                            // a list header and that many FightServant structs; e.g. count 2 with
                            // lists of 3 and 1 reads two keys and four servants.
                            TMap _map_1 = iprot.ReadMapBegin();
                            offline_rank_robot_pool_.Reset(_map_1.Count);
                            for(int _i_1 = 0; _i_1 < _map_1.Count; _i_1++)
                            {
                                int _key_1;
                                List<FightServant> _val_1;

                                _key_1 = default(int);
                                _val_1 = new List<FightServant>();
                                _key_1 = iprot.ReadI32();
                                _val_1.Clear();
                                // The list header count drives the inner loop, so each key's list
                                // length comes from the stream.
                                TList _list_1 = iprot.ReadListBegin();
                                _val_1.Capacity = _list_1.Count;
                                for(int _i_2 = 0; _i_2 < _list_1.Count; _i_2++)
                                {
                                    FightServant _elem_1;
                                    {
                                        _elem_1 = new FightServant();
                                        _elem_1.Read(iprot);
                                    }
                                    _val_1.Add(_elem_1);
                                }
                                // Each Begin must be paired with its End so the reader stays
                                // aligned for the next key or field.
                                iprot.ReadListEnd();
                                offline_rank_robot_pool_[_key_1] = _val_1;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.List) {
                        {
                            // Replaces any earlier titles with the ones in the stream.
                            titles_.Clear();
                            TList _list_2 = iprot.ReadListBegin();
                            titles_.Capacity = _list_2.Count;
                            for(int _i_3 = 0; _i_3 < _list_2.Count; _i_3++)
                            {
                                RankTitle _elem_2;
                                {
                                    _elem_2 = new RankTitle();
                                    _elem_2.Read(iprot);
                                }
                                titles_.Add(_elem_2);
                            }
                            iprot.ReadListEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // IDs 3 and 4 are not handled here and fall to the skip branch.
                case 5:
                    if (field.Type == TType.I16) {
                        scene_no_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32) {
                        challenge_time_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.Struct) {
                        // Fills the existing misc_data_ in place through its own Read.
                        misc_data_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Struct) {
                        reward_pool_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.Map) {
                        {
                            // Same clear-then-fill pattern as the robot pool, with I32 keys and
                            // I32 values.
                            offline_pvp_serach_index_.Clear();
                            TMap _map_2 = iprot.ReadMapBegin();
                            offline_pvp_serach_index_.Reset(_map_2.Count);
                            for(int _i_4 = 0; _i_4 < _map_2.Count; _i_4++)
                            {
                                int _key_2;
                                int _val_2;
                                _key_2 = default(int);
                                _val_2 = default(int);
                                _key_2 = iprot.ReadI32();
                                _val_2 = iprot.ReadI32();
                                offline_pvp_serach_index_[_key_2] = _val_2;
                            }
                            iprot.ReadMapEnd();
                        }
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
    /// Collections and nested structs are written only when non-null; scene_no_ and challenge_time_
    /// are always written.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("OfflinePvPCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (offline_rank_robot_pool_ != null) {
            field.Name = "offline_rank_robot_pool_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The header declares I32 keys, List values and the entry count; the reader loops
                // over that count, so it must equal the number of entries written next.
                oprot.WriteMapBegin(new TMap(TType.I32, TType.List, offline_rank_robot_pool_.Count));
                Map<int, List<FightServant>>.Enumerator __pos_2 = offline_rank_robot_pool_.GetEnumerator();
                while(__pos_2.MoveNext())
                {
                    oprot.WriteI32(__pos_2.Current.Key);
                    // Each value is written as a list of Struct elements prefixed by its own
                    // count, matching the list header Read expects.
                    oprot.WriteListBegin(new TList(TType.Struct, __pos_2.Current.Value.Count));
                    for(int __idx_3 = 0; __idx_3 < __pos_2.Current.Value.Count; __idx_3++)
                    {
                        __pos_2.Current.Value[__idx_3].Write(oprot);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        // Elements are sent by index, so the reader rebuilds them in the same order.
        if (titles_ != null) {
            field.Name = "titles_";
            field.Type = TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new TList(TType.Struct, titles_.Count));
                for(int __idx_4 = 0; __idx_4 < titles_.Count; __idx_4++)
                {
                    titles_[__idx_4].Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        field.Name = "scene_no_";
        field.Type = TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(scene_no_);
        oprot.WriteFieldEnd();
        field.Name = "challenge_time_";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(challenge_time_);
        oprot.WriteFieldEnd();
        if (misc_data_ != null) {
            field.Name = "misc_data_";
            field.Type = TType.Struct;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            misc_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (reward_pool_ != null) {
            field.Name = "reward_pool_";
            field.Type = TType.Struct;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            reward_pool_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        // Same map framing as ID 1, but each entry is two I32 values.
        if (offline_pvp_serach_index_ != null) {
            field.Name = "offline_pvp_serach_index_";
            field.Type = TType.Map;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, offline_pvp_serach_index_.Count));
                Map<int, int>.Enumerator __pos_4 = offline_pvp_serach_index_.GetEnumerator();
                while(__pos_4.MoveNext())
                {
                    oprot.WriteI32(__pos_4.Current.Key);
                    oprot.WriteI32(__pos_4.Current.Value);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        // Ends the struct so Read's field loop terminates.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Collections are appended through their own ToString, so titles_ shows the List type name
    /// rather than its elements, because List&lt;T&gt; does not override ToString.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("OfflinePvPCfg(");
        __sb.Append("offline_rank_robot_pool_: ");
        __sb.Append(offline_rank_robot_pool_);
        __sb.Append(",titles_: ");
        __sb.Append(titles_);
        __sb.Append(",scene_no_: ");
        __sb.Append(scene_no_);
        __sb.Append(",challenge_time_: ");
        __sb.Append(challenge_time_);
        __sb.Append(",misc_data_: ");
        __sb.Append(misc_data_== null ? "<null>" : misc_data_.ToString());
        __sb.Append(",reward_pool_: ");
        __sb.Append(reward_pool_== null ? "<null>" : reward_pool_.ToString());
        __sb.Append(",offline_pvp_serach_index_: ");
        __sb.Append(offline_pvp_serach_index_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
