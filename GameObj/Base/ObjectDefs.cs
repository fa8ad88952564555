namespace GameObj
{
    /// <summary>
    /// 移动目标类型
    /// </summary>
    public enum MoveTargetType
    {
        NONE,
        NPC,
        POS
    }

    /// <summary>
    /// NPC类型: the sub type of an NPC's type flag.
    /// </summary>
    public enum NpcTypes
    {
        MONSTER = 1,
        FUNC = 2
    }

    /// <summary>
    /// 对象类别: the flag part of an object's type flag.
    /// </summary>
    public static class ObjCatalog
    {
        public const byte OBJ_NPC = 1;
    }

    /// <summary>
    /// Which hand a weapon is bound to; 0 (neither) binds it to both.
    /// </summary>
    public enum GlobalHand
    {
        Left = 1,
        Right = 2
    }

    /// <summary>
    /// 限制：what a creature is kept from (being hurt, being shown ...).
    /// </summary>
    public enum LimitTypes
    {
        HURT,
        Hide
    }

    /// <summary>
    /// 霸体等级：which hit reactions (hurt, fast move, float, knock-down) a creature ignores.
    /// </summary>
    public enum BatiLevel
    {
        NONE,
        HURT_FASTMOVE_FUKONG_DAODI
    }
}
