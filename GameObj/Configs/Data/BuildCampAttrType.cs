namespace GameData.BuildCampData
{
    /// <summary>
    /// The attributes a hegemony building's level gives its NPC, the keys of build_attr_.
    /// </summary>
    public enum BuildCampAttrType
    {
        Attack,
        Defence,
        Health,
    }
}
