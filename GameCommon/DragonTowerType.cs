/// <summary>
/// Room types are numbered from zero in declared order; BOSS is last at six.
/// </summary>
public enum DragonTowerType
{
    WIPEOUT = 0,    // 横扫
    BUMPERHARVEST,  // 大收获
    SKYBLESSING,    // 天之惠
    GODDECLINE,     // 神之衰
    SCOURGE,        // 天灾
    BURST,          // 爆发
    BOSS            // Boss房
};
