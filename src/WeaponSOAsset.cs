using UnityEngine;

/// <summary>
/// A weapon's data: what it is, its projectile, the effect script it carries by name, and its
/// sprites and prefabs as a weapon in a port and as an item on a tile.
/// </summary>
[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/WeaponSOAsset", order = 1)]
public class WeaponSOAsset : ScriptableObject
{
    public WeaponType weaponType;
    public ProjectileSOAsset projectileSOAsset;
    public string weaponScriptName;
    public int health;
    public int damage;
    public int buffNum;
    public string description;
    public Sprite weaponSprite;
    public Sprite itemSprite;
    public GameObject weaponPrefab;
    public GameObject itemPrefab;
}
