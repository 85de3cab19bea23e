/*
 * At the start of a player's turn, resets the action point label of each of that player's units to
 * the full actionPoints value from its unit asset.
 */
using UnityEngine;

public class StartATurnCommand: Command
{
    PlayerLogic playerLogic;
    public StartATurnCommand(PlayerLogic playerLogic)
    {
        this.playerLogic = playerLogic;
    }
    public override void StartCommandExecution()
    {
        VisualStartATurn();
        base.StartCommandExecution();
    }

    private void VisualStartATurn()
    {
        foreach (var unitLogicByID in UnitLogic.unitLogicsByID)
        {
            if (unitLogicByID.Value.playerLogic == playerLogic)
            {
                // The indexer throws if a unit in UnitLogic.unitLogicsByID has no GameObject
                // registered.
                UnitVisual.unitGameObjectsByID[unitLogicByID.Value.uniqueID].GetComponent<UnitVisual>().SetActionPointText(unitLogicByID.Value.unitSOAsset.actionPoints);
            }
        }
    }
}
