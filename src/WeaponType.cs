/// <summary>
/// Movement is for the rocket and the flagellum, which neither hit, shoot nor block.
/// </summary>
public enum WeaponType
{
    Melee,
    Projectile,
    Defensive,
    Movement
}
