using GameObj.Configs;

namespace GameObj
{
    /// <summary>
    /// The kinds of row an NPC's talk list shows.
    /// </summary>
    public enum TalkElementTypes
    {
        BUTTON,
        TASK_ITEM,
        TASK_TEXT,
    }

    /// <summary>
    /// One talk row: the events that its click runs.
    /// </summary>
    public class TalkElementBase
    {
        public EventCall events = new EventCall();
    }

    public class TalkElementBtn : TalkElementBase
    {
        public string text;
    }

    /// <summary>
    /// A row naming a task; its text is the task's name in the config.
    /// </summary>
    public class TalkElementTaskItem : TalkElementBase
    {
        public short taskID;
    }

    public class TalkElementTask : TalkElementBase
    {
        public short taskID;
        public string text;
    }

    /// <summary>
    /// A talk row's kind and its element.
    /// </summary>
    public class TalkListItemData
    {
        public TalkElementTypes _elemType;
        public TalkElementBase _elemBase;
    }
}
