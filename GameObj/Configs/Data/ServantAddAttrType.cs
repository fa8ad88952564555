namespace GameObj.Configs
{
    /// <summary>
    /// The bonuses a hegemony building's level gives, the keys of servant_adv_attr_: the
    /// defenders' command (统御) and the camp's tax gain.
    /// </summary>
    public enum ServantAddAttrType
    {
        DOMAIN,
        GAIN_PER,
    }
}
