/*
 * Describes one port on a unit: its owner, its unit, its weapon and the direction it faces.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A Class for Port Logic
/// </summary>
public class PortLogic
{
    public PlayerLogic playerLogic;
    public WeaponLogic weaponLogic;
    public UnitLogic unitLogic;
    public Direction assignedDirection;
    [HideInInspector]
    public static Dictionary<int, PortLogic> portLogicsByID = new Dictionary<int, PortLogic>();
    public int uniqueID;
    
    /// <summary>
    /// Each port takes the next ID from IDFactory, which is shared with items and players, and
    /// registers under it in portLogicsByID.
    /// </summary>
    public PortLogic(PlayerLogic playerLogic, UnitLogic unitLogic, Direction assignedDirection)
    {
        this.uniqueID = IDFactory.GetUniqueID();
        this.playerLogic = playerLogic;
        this.unitLogic = unitLogic;
        this.assignedDirection = assignedDirection;
        portLogicsByID.Add(this.uniqueID, this);
    }

    /// <summary>
    /// True when the unit's current tile has a neighbor entry for this port's assigned direction.
    /// </summary>
    bool myAssignedTileLogicExists()
    {
        return unitLogic.tileLogic.neighbors.ContainsKey(this.assignedDirection);
    }
}
