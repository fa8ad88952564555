/// <summary>
/// Ordinary monsters are zero; elite tiers rise by one per color.
/// </summary>
public enum EliteTypes
{
    NORMALMoster,       // 普通小怪
    WhiteEliteMoster,   // 白色Boss怪
    GreenEliteMoster,   // 绿色Boss怪
    BlueEliteMoster,    // 蓝色Boss怪
    PurpleEliteMoster,  // 紫色Boss怪
};
