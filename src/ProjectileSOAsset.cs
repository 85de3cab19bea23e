/*
 * Data asset for a projectile; UnitLogic reads its damage on hits and on shield blocks.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/ProjectileSOAsset", order = 1)]
public class ProjectileSOAsset : ScriptableObject
{
    public int speed;
    public int damage;
    public GameObject projectilePrefab;
    public Sprite projectileSprite;
}
