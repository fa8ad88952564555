/// <summary>
/// Enhancement categories valued 0 through 3, from Fighting to Resources.
/// </summary>
public enum EnhanceType
{
    Fighting = 0,
    Gold,
    Coin,
    Resources
};
