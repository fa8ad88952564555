/*
 * Describes what splitting yields and the featured double-reward pool, with Thrift read, write and
 * deep-copy code for each. SplitRuleCfg wraps one SplitRuleData, which holds an ordered list of
 * SplitReward rows (kind, quality and soul). SplitDoublePoolCfg maps int ids to SplitDoubleReward
 * rows (class and quality). Each container creates its child objects and passes the protocol to
 * their Read, and its Write calls the children's Write in the same order, so every nested struct
 * carries its own begin, Stop and end markers. Clone copies rows into fresh objects, except in
 * SplitRuleCfg, which copies into the SplitRuleData it already owns.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameObj.Configs
{
    /// <summary>
    /// What splitting a thing gives: by kind (2 equipment) and quality, the soul (魂) it yields.
    /// </summary>
    public class SplitReward : TBase
    {
        /// <summary>
        /// Kind and quality are signed bytes (-128 to 127) on the wire as Byte; soul_ is a 32-bit
        /// amount.
        /// </summary>
        public sbyte type_ = 0;
        public sbyte quality_ = 0;
        public int soul_ = 0;

        public SplitReward()
        {
        }

        public SplitReward(SplitReward src)
        {
            Clone(src);
        }

        /// <summary>
        /// Copies the three value fields directly; src must be non-null.
        /// </summary>
        public void Clone(SplitReward src)
        {
            type_ = src.type_;
            quality_ = src.quality_;
            soul_ = src.soul_;
        }

        /// <summary>
        /// IDs 1, 2 and 3 set type_, quality_ and soul_ only when the wire type also matches (Byte,
        /// Byte, I32). For example, ID 3 sent as I16 is skipped, and soul_ keeps its earlier value,
        /// which is 0 on a new row.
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
                        if (field.Type == TType.Byte) {
                            type_ = iprot.ReadByte();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.Byte) {
                            quality_ = iprot.ReadByte();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I32) {
                            soul_ = iprot.ReadI32();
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
        /// All three fields are value types, so each is written every time in ID order, followed by
        /// the Stop marker.
        /// </summary>
        public virtual void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("SplitReward");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "type_";
            field.Type = TType.Byte;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteByte(type_);
            oprot.WriteFieldEnd();
            field.Name = "quality_";
            field.Type = TType.Byte;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteByte(quality_);
            oprot.WriteFieldEnd();
            field.Name = "soul_";
            field.Type = TType.I32;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(soul_);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }

    /// <summary>
    /// The yields of splitting.
    /// </summary>
    public class SplitRuleData : TBase
    {
        /// <summary>
        /// Row order is kept across the wire: Write emits rows by index and Read appends them in
        /// the order they arrive.
        /// </summary>
        public List<SplitReward> split_reward_list_ = new List<SplitReward>();

        public SplitRuleData()
        {
        }

        public SplitRuleData(SplitRuleData src)
        {
            Clone(src);
        }

        public void Clone(SplitRuleData src)
        {
            // Builds a fresh list of new SplitReward copies, so later edits to either object's
            // rows don't reach the other. The source list must be non-null, since its Count is
            // read first.
            split_reward_list_ = new List<SplitReward>();
            for(int __idx_1 = 0; __idx_1 < src.split_reward_list_.Count; __idx_1++)
            {
                SplitReward __elem_1;
                __elem_1 = new SplitReward();
                __elem_1.Clone(src.split_reward_list_[__idx_1]);
                split_reward_list_.Add(__elem_1);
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
                            // The list is replaced only when field 1 arrives as a List. If the
                            // field is absent, the existing list stays, which matters because
                            // SplitRuleCfg reads into an instance it already holds.
                            split_reward_list_ = new List<SplitReward>();
                            TList _list_2 = iprot.ReadListBegin();
                            for(int _i_2 = 0; _i_2 < _list_2.Count; _i_2++)
                            {
                                SplitReward _elem_2;
                                _elem_2 = new SplitReward();
                                _elem_2.Read(iprot);
                                split_reward_list_.Add(_elem_2);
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
            TStruct struc = new TStruct("SplitRuleData");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // A null list omits field 1 rather than writing an empty list, so a reader keeps
            // whatever list it had.
            if (split_reward_list_ != null) {
                field.Name = "split_reward_list_";
                field.Type = TType.List;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                // Elements must be non-null, because each element's Write is called directly after
                // this header announces the count.
                oprot.WriteListBegin(new TList(TType.Struct, split_reward_list_.Count));
                for(int __idx_3 = 0; __idx_3 < split_reward_list_.Count; __idx_3++)
                {
                    split_reward_list_[__idx_3].Write(oprot);
                }
                oprot.WriteListEnd();
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }

    /// <summary>
    /// 拆解规则: the yields of splitting.
    /// </summary>
    public class SplitRuleCfg : TBase
    {
        /// <summary>
        /// Initialized here so that Clone and Read can fill it in place. If it is set to null, both
        /// of those throw, while Write simply leaves out field 1.
        /// </summary>
        public SplitRuleData double_reward_ = new SplitRuleData();

        public SplitRuleCfg()
        {
        }

        public SplitRuleCfg(SplitRuleCfg src)
        {
            Clone(src);
        }

        public void Clone(SplitRuleCfg src)
        {
            // Copies into the existing SplitRuleData instead of assigning a new one, so any
            // reference already held to double_reward_ sees the copied rows. SplitRuleData.Clone
            // itself still swaps in a new list.
            double_reward_.Clone(src.double_reward_);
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
                            // Reads into the current object, so a list missing from the nested
                            // struct leaves the rows this object already held.
                            double_reward_.Read(iprot);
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
            TStruct struc = new TStruct("SplitRuleCfg");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (double_reward_ != null) {
                field.Name = "double_reward_";
                field.Type = TType.Struct;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                double_reward_.Write(oprot);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }

    /// <summary>
    /// A featured equipment of the day: its class and quality; splitting one yields twice.
    /// </summary>
    public class SplitDoubleReward : TBase
    {
        /// <summary>
        /// Both values are 32-bit here, unlike SplitReward, whose quality is a signed byte.
        /// </summary>
        public int class_id_ = 0;
        public int quality_ = 0;

        public SplitDoubleReward()
        {
        }

        public SplitDoubleReward(SplitDoubleReward src)
        {
            Clone(src);
        }

        public void Clone(SplitDoubleReward src)
        {
            class_id_ = src.class_id_;
            quality_ = src.quality_;
        }

        /// <summary>
        /// Uses the same ID-and-type matching: ID 1 as I32 sets class_id_, ID 2 as I32 sets
        /// quality_, and any other combination is skipped.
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
                            class_id_ = iprot.ReadI32();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I32) {
                            quality_ = iprot.ReadI32();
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
            TStruct struc = new TStruct("SplitDoubleReward");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            field.Name = "class_id_";
            field.Type = TType.I32;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(class_id_);
            oprot.WriteFieldEnd();
            field.Name = "quality_";
            field.Type = TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(quality_);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }

    /// <summary>
    /// 拆解翻倍池: the featured equipments by id (the player's split_data_ names two of them).
    /// </summary>
    public class SplitDoublePoolCfg : TBase
    {
        /// <summary>
        /// Keyed by an int id that is separate from the row's class_id_; the code does not require
        /// the two to be equal.
        /// </summary>
        public Map<int, SplitDoubleReward> double_rewrad_pool_ = new Map<int, SplitDoubleReward>(0);

        public SplitDoublePoolCfg()
        {
        }

        public SplitDoublePoolCfg(SplitDoublePoolCfg src)
        {
            Clone(src);
        }

        public void Clone(SplitDoublePoolCfg src)
        {
            // Deep copy: a new map whose values are new SplitDoubleReward objects, each filled
            // from the matching source row.
            double_rewrad_pool_ = new Map<int, SplitDoubleReward>(0);
            Map<int, SplitDoubleReward>.Enumerator __pos_4 = src.double_rewrad_pool_.GetEnumerator();
            while(__pos_4.MoveNext())
            {
                SplitDoubleReward __value_4;
                __value_4 = new SplitDoubleReward();
                __value_4.Clone(__pos_4.Current.Value);
                double_rewrad_pool_[__pos_4.Current.Key] = __value_4;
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
                        if (field.Type == TType.Map) {
                            // Each read of field 1 starts from an empty map, so pool entries from
                            // a previous Read are dropped. The loop runs ReadMapBegin's Count
                            // times, reading an I32 key and then a nested struct on each pass.
                            double_rewrad_pool_ = new Map<int, SplitDoubleReward>(0);
                            TMap _map_5 = iprot.ReadMapBegin();
                            double_rewrad_pool_.Reset(_map_5.Count);
                            for(int _i_5 = 0; _i_5 < _map_5.Count; _i_5++)
                            {
                                int _key_5;
                                SplitDoubleReward _val_5;
                                _key_5 = iprot.ReadI32();
                                _val_5 = new SplitDoubleReward();
                                _val_5.Read(iprot);
                                double_rewrad_pool_[_key_5] = _val_5;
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
            TStruct struc = new TStruct("SplitDoublePoolCfg");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (double_rewrad_pool_ != null) {
                field.Name = "double_rewrad_pool_";
                field.Type = TType.Map;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                // The I32 key type and Struct value type declared here must match the reader,
                // which calls ReadI32 and then SplitDoubleReward.Read. The count comes from the
                // map itself, so it equals the pairs written.
                oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, double_rewrad_pool_.Count));
                Map<int, SplitDoubleReward>.Enumerator __pos_6 = double_rewrad_pool_.GetEnumerator();
                while(__pos_6.MoveNext())
                {
                    oprot.WriteI32(__pos_6.Current.Key);
                    __pos_6.Current.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }
}
