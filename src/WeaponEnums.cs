/// <summary>
/// Aim style, ammo counting unit and firing mode choices, each starting at zero.
/// </summary>
public enum Aim
{
    Simple,
    Sniper
}

public enum Ammo
{
    Magazines,
    Bullets
}

public enum fireMode
{
    none,
    semi,
    auto,
    burst,
    shotgun
}
