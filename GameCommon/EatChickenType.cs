/// <summary>
/// LUNCH is zero and DINNER one; order defines the value.
/// </summary>
public enum EatChickenType
{
    LUNCH = 0,      // 午餐
    DINNER,         // 晚饭
};
