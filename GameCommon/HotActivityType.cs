/*
 * Holds a single activity kind, CumulativeRecharge, with the value 0.
 */
namespace GameCommon
{
    public enum HotActivityType
    {
        CumulativeRecharge = 0
    }
}
