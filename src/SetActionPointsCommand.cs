/*
 * Writes a new action point value to the unit tooltip and to the unit's label, pairing it with the
 * health points captured when the command was built.
 */
using UnityEngine;
using DG.Tweening;

public class SetActionPointsCommand : Command
{
    UnitLogic unitLogic;
    int actionPoints;

    int remainingHP;
    public SetActionPointsCommand(int actionPoints,UnitLogic unitLogic)
    {
        this.unitLogic = unitLogic;
        this.actionPoints = actionPoints;
        remainingHP = unitLogic.remainingHealthPoints;
    }

    public override void StartCommandExecution()
    {
        VisualSetAP();
        base.StartCommandExecution();
    }

    private void VisualSetAP()
    {
        GameObject unitGameObject;

        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject))
        {
            // If no visual is registered for the unit, nothing is updated, not even the tooltip.
            return;
        }
        UIVisual.instance.SetUnitTooltipVisuals(unitLogic.unitSOAsset,unitLogic.playerLogic.playerSOAsset,actionPoints,remainingHP);

        unitGameObject.GetComponent<UnitVisual>().SetActionPointText(actionPoints);
    }

}
