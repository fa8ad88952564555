/*
 * Three secret commodity kinds numbered 0 to 2: covenant, servant and equip.
 */
namespace GameCommon
{
    public enum SecretCommodityType
    {
        CommodityTypeCovenant = 0,
        CommodityTypeServant = 1,
        CommodityTypeEquip = 2
    }
}
