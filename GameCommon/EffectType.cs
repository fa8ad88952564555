/// <summary>
/// Sound and hurt variants interleave, so the value alone doesn't group by kind.
/// </summary>
public enum EffectType
{
    NORMAL,         // 普通特效
    NORMAL_SOUND,   // 有声音的普通特效
    HURT_SOUND,     // 有声音的受击特效
    HURT,           // 受击特效
};
