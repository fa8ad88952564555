namespace UserInterface.Windows
{
    /// <summary>
    /// 引导触发条件类型: the conditions the game raises to the guide (GuideManager.RaiseGuide).
    /// </summary>
    public enum GuideConditionTypes
    {
        /// <summary>
        /// 完成任务.
        /// </summary>
        GCT_COMPLETE_QUEST = 0,
    }
}
