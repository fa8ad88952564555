/// <summary>
/// Free hiring is zero, the default when no cost type is set.
/// </summary>
public enum EmployCostType
{
    FreeEmploy = 0, // 免费雇佣
    CostEmploy,     // 消耗法晶雇佣
};
