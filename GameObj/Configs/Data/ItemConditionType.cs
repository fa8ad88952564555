/// <summary>
/// The type of an item purchase condition.
/// </summary>
public enum ItemConditionType
{
    /// <summary>A dungeon (scene) must have been passed; the value is its scene number.</summary>
    DungeonPass = 1,
}
