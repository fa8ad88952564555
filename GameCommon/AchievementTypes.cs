namespace GameCommon
{
    /// <summary>
    /// The achievements a scene grants by itself; each one counts on the achievement track of its
    /// value.
    /// </summary>
    public enum AchievementTypes
    {
        eAT_DieTwice = 0,   // the team revived by the gods as many times as the dungeon preset allows
    }
}
