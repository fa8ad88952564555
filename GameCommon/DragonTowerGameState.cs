/// <summary>
/// None is zero, so a default-initialized state reads as None.
/// </summary>
public enum DragonTowerGameState
{
    None,
    Continue,
    Gaming,
    Finished,
    Respawn,    // 复活
    GiveUp,     // 放弃
    Over,       // 游戏终止
}
