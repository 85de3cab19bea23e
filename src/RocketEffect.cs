/*
 * At the end of each of its unit's turns, fires a rocket and moves the unit one tile the opposite
 * way from the direction its port faces.
 */
using UnityEngine;

public class RocketEffect : WeaponEffect
{
    public RocketEffect(WeaponLogic weaponLogic) : base(weaponLogic)
    {

    }

    public override void RegisterEventEffect()
    {
        weaponLogic.portLogic.unitLogic.EndTurnEvent += CauseEventEffect;
        Debug.Log("Registered rocket effect!");
    }

    public override void UnregisterEventEffect()
    {
        weaponLogic.portLogic.unitLogic.EndTurnEvent -= CauseEventEffect;
        Debug.Log("Registered rocket effect!");
    }

    public override void CauseEventEffect()
    {
        Debug.Log("Doing logic and visual of spore lobber Attack event");
        PortLogic portLogic = weaponLogic.portLogic;
        UnitLogic unitLogic = weaponLogic.portLogic.unitLogic;

        Direction oppositeDir;
        // A failed lookup leaves oppositeDir at the enum's default value, and execution continues
        // with it.
        if (!GlobalSettings.instance.directionToOppositeDirection.TryGetValue(portLogic.assignedDirection, out oppositeDir))
        {
            Debug.LogError("Opposite direction from rocket was not found in opposite directions dictionary.");
        }

        // The rocket command is queued before the move is performed.
        new FireRocketCommand(this.weaponLogic).AddToQueue();

        TileLogic targetNeighbor = unitLogic.tileLogic.GetTileLogicFromDirection(oppositeDir);

        // At a table edge there is no neighbour, so the unit stays put and gains no action point.
        if (targetNeighbor != null)
        {
            unitLogic.remainingActionPoints += 1;
            GlobalSettings.instance.tableLogic.MoveUnitLogicToTileLogic(unitLogic, targetNeighbor, false);
        }

    }

}
