/*
 * Adds the weapon's buffNum to its unit's action points at the start of each of that unit's turns,
 * and once more as soon as the weapon is equipped.
 */
using UnityEngine;

public class FlagellumEffect : WeaponEffect
{
    public FlagellumEffect(WeaponLogic weaponLogic) : base(weaponLogic)
    {

    }

    public override void RegisterEventEffect()
    {
        weaponLogic.portLogic.unitLogic.StartTurnEvent += CauseEventEffect;
        Debug.Log("Registered flagellum effect!");
        OnEquip();
    }

    public override void UnregisterEventEffect()
    {
        weaponLogic.portLogic.unitLogic.StartTurnEvent -= CauseEventEffect;
        Debug.Log("Unregistered flagellum effect!");
    }

    public override void CauseEventEffect()
    {
      
        Debug.Log("Doing logic and visual of flagellum event");
        UnitLogic unitLogic = weaponLogic.portLogic.unitLogic;

        int buffNum = weaponLogic.weaponSOAsset.buffNum;

        // E.g. 2 points left and buffNum 1 gives 3; the logic value is set first, then the command
        // queues the same total.
        int updateActionPointsRemaining = unitLogic.remainingActionPoints + buffNum;
        unitLogic.remainingActionPoints = updateActionPointsRemaining;


        new SetActionPointsCommand(updateActionPointsRemaining, unitLogic).AddToQueue();


    }

    private void OnEquip()
    {
        CauseEventEffect();
    }

}
