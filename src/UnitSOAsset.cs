/*
 * Unit data; UnitLogic copies actionPoints and healthPoints as a new unit's starting values.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/UnitSOAsset", order = 1)]
public class UnitSOAsset : ScriptableObject
{
    public GameObject unitPrefab;
    public int actionPoints;
    public int healthPoints;

}
