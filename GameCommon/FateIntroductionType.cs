/*
 * Fourteen fate sources numbered 0 to 13 without gaps, from DailyLevel and HeroLevel through
 * shops, gift packages and tasks.
 */
namespace GameCommon
{
    public enum FateIntroductionType
    {
        DailyLevel = 0,
        HeroLevel = 1,
        HeroChallenge = 2,
        GambleShop = 3,
        Robbery = 4,
        Drinking = 5,
        DragonTower = 6,
        Chest = 7,
        VipGiftPackage = 8,
        SignGiftPackage = 9,
        GameShop = 10,
        BuyGiftPackage = 11,
        EmperorTask = 12,
        SecretShop = 13
    }
}
