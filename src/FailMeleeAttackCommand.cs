/*
 * Shows a melee attack that did not succeed: the attacker's visual shakes together with the
 * victim's, and both units' action point labels are set.
 */
using UnityEngine;
using DG.Tweening;

public class FailMeleeAttackCommand : Command
{
    UnitLogic attacker;
    int attackerRemainingActionPoints;

    UnitLogic victim;
    int victimRemainingActionPoints;


    public FailMeleeAttackCommand(UnitLogic attacker, UnitLogic victim)
    {
        this.attacker = attacker;
        // Action points are copied at construction, so the labels show the values from when the
        // command was built even if the logic changes before it runs.
        this.attackerRemainingActionPoints = attacker.remainingActionPoints;
        this.victim = victim;
        this.victimRemainingActionPoints = victim.remainingActionPoints;
    }

    public override void StartCommandExecution()
    {
        // base.StartCommandExecution is not called here, unlike in the create and destroy
        // commands.
        VisualFailMeleeAttack();
    }
    private void VisualFailMeleeAttack()
    {
        GameObject attackerVisual;

        if (!UnitVisual.unitGameObjectsByID.TryGetValue(attacker.uniqueID, out attackerVisual))
        {
            Debug.LogError("Tried to get unit visual with unexisting id");
        }

        GameObject victimVisual;

        if (!UnitVisual.unitGameObjectsByID.TryGetValue(victim.uniqueID, out victimVisual))
        {
            Debug.LogError("Tried to get unit visual with unexisting id");
        }
        
        var attackerUnitVisual = attackerVisual.GetComponent<UnitVisual>();
        var victimUnitVisual = victimVisual.GetComponent<UnitVisual>();

        // 0.5 is passed as the shake argument; how it is used is up to UnitVisual.ShakeWithOther.
        attackerUnitVisual.ShakeWithOther(0.5f, victimUnitVisual);
        attackerUnitVisual.SetActionPointText(attackerRemainingActionPoints);
        victimUnitVisual.SetActionPointText(victimRemainingActionPoints);
    }
}
