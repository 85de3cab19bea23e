using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class stores properties of items
/// </summary>
public class ItemLogic
{
    public int uniqueID;
    public WeaponSOAsset weaponSOAsset;

    public ItemLogic(WeaponSOAsset weaponSOAsset)
    {
        this.uniqueID = IDFactory.GetUniqueID();
        this.weaponSOAsset = weaponSOAsset;
        itemLogicsByID.Add(this.uniqueID, this);
    }
    
    /// <summary>
    /// Dictionary of key value pairs for ItemLogics
    /// </summary>
    public static Dictionary<int, ItemLogic> itemLogicsByID = new Dictionary<int, ItemLogic>();

}
