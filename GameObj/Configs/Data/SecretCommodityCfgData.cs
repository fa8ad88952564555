/*
 * Holds the 神秘商店 mystery-shop settings as two Thrift structs. SecretCommodityCfg carries the
 * refresh interval, a card class id and a nested SecretRefreshRule holding the ingot price. For
 * field 2, the outer Read and Write hand control to the nested rule's own Read and Write. Clone
 * copies into the rule instance that already exists rather than creating a new one.
 */
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// The price of refreshing the mystery shop's goods.
/// </summary>
public class SecretRefreshRule : TBase
{
    /// <summary>
    /// Field ID 1, an I32 ingot amount. A Read that lacks an I32 field 1 leaves it unchanged.
    /// </summary>
    public int ingot_ = 0;

    public SecretRefreshRule()
    {
    }

    public SecretRefreshRule(SecretRefreshRule src)
    {
        Clone(src);
    }

    /// <summary>
    /// Overwrites ingot_ in place; SecretCommodityCfg.Clone depends on this to copy into its
    /// existing rule.
    /// </summary>
    public void Clone(SecretRefreshRule src)
    {
        ingot_ = src.ingot_;
    }

    /// <summary>
    /// Stops at the Stop marker. Any ID other than 1, and a field 1 of another type, is skipped
    /// whole.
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
                        ingot_ = iprot.ReadI32();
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
    /// Always writes ingot_ as field 1, followed by Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SecretRefreshRule");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "ingot_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ingot_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// 神秘商店配置: the seconds between the goods' refreshes, what a refresh costs and the card that refreshes for free.
/// </summary>
public class SecretCommodityCfg : TBase
{
    /// <summary>
    /// Field ID 1, sent as I32. The value is stored as it arrives; 0 or negative values are not
    /// rejected here.
    /// </summary>
    public int refresh_interval_ = 0;
    /// <summary>
    /// Created together with the object so that Read and Clone can fill it in place; both rely on
    /// it being non-null.
    /// </summary>
    public SecretRefreshRule consume_refresh_rule_ = new SecretRefreshRule();
    public int refresh_card_class_id_ = 0;

    public SecretCommodityCfg()
    {
    }

    public SecretCommodityCfg(SecretCommodityCfg src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the rule into this object's own instance. Throws NullReferenceException if src, this
    /// object's rule or src's rule is null.
    /// </summary>
    public void Clone(SecretCommodityCfg src)
    {
        refresh_interval_ = src.refresh_interval_;
        consume_refresh_rule_.Clone(src.consume_refresh_rule_);
        refresh_card_class_id_ = src.refresh_card_class_id_;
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
                        refresh_interval_ = iprot.ReadI32();
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Struct) {
                        // Reads into the existing rule, so a rule struct that lacks ingot_ keeps
                        // the previous price rather than resetting it to 0.
                        consume_refresh_rule_.Read(iprot);
                    } else {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        refresh_card_class_id_ = iprot.ReadI32();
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
    /// Fields 1 and 3 are always written. Field 2 is written only when the rule is non-null, so a
    /// reader of output without it keeps its own rule's ingot_.
    /// </summary>
    public virtual void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("SecretCommodityCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "refresh_interval_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(refresh_interval_);
        oprot.WriteFieldEnd();
        if (consume_refresh_rule_ != null) {
            field.Name = "consume_refresh_rule_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            consume_refresh_rule_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "refresh_card_class_id_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(refresh_card_class_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
