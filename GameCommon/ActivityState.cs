/// <summary>
/// The state of a player's activity (DefendActivityData.state_): TIMES_OVER when no attempt is
/// left for the day.
/// </summary>
public enum ActivityState
{
    TIMES_OVER = 1,
}
