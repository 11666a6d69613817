/// <summary>
/// Four plain enums: damage application, path display, safe condition and HUD change direction.
/// </summary>
public enum DamageType
{
    DamageOnEnter,
    ConstantDamage,
    InstaKill
}

public enum PathDisplayMode
{
    None,
    Connections,
    Paths
}

public enum SafeMode
{
    Open,
    Locked,
    Jammed
}

public enum TypeHud
{
    None,
    Increasing,
    Decreasing
}
