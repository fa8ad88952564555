/// <summary>
/// The kinds of a servant's base attribute, the keys of its attribute map (ServantGuardData.attr_)
/// and of the attribute marks (AttrMarkCfgHelper).
/// </summary>
public enum EAttributeKind
{
    ATTR_PHYSIQUE = 0,
    ATTR_INTELLIGENCE = 1,
    ATTR_STRENGTH = 2
}
