namespace GameData
{
    /// <summary>
    /// The kinds of task: main, daily, achievement and the emperor's (帝皇之路).
    /// </summary>
    public enum TaskTypes
    {
        eTT_MainTask = 0,
        eTT_DailyQuest = 1,
        eTT_Achievement = 2,
        eTT_Emperor = 3,
    }
}
