/// <summary>
/// NOJOB is minus one, so classes start at zero and zero is a real class.
/// </summary>
public enum EquipUseJob
{
    NOJOB = -1,     // 无职业定义
    SHOOTER = 0,    // 射手
    COUNSELLOR,      // 军师
    STRONGMAN,      // 力士
    BRAVEMAN,       // 勇士
    WARRIOR,        // 战士
    FIGHTER         // 斗士
}
