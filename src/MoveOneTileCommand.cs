/*
 * Animates a unit stepping from one tile to the next. It looks up the unit and both tile
 * GameObjects by uniqueID and hands the tiles to UnitVisual.MoveUnitOneTile. It then updates the
 * unit's action point label and plays the move sound.
 */
using UnityEngine;
using DG.Tweening;

public class MoveOneTileCommand : Command
{
    UnitLogic unitLogic;
    TileLogic current;
    TileLogic destination;
    int actionPoints;

    public MoveOneTileCommand(UnitLogic unitLogic,TileLogic current, TileLogic destination)
    {
        this.unitLogic = unitLogic;
        this.current = current;
        this.destination = destination;
        // Captured at construction, so if several of these commands are built while the logic
        // keeps spending points, each one shows the count it saw when it was built.
        this.actionPoints = unitLogic.remainingActionPoints;
    }

    public override void StartCommandExecution()
    {
        // base.StartCommandExecution is not called here.
        VisualMoveUnit();
    }

    private void VisualMoveUnit()
    {
        Debug.Log("Visually Moving Unit");
        GameObject unitGameObject;
        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject))
        {
            Debug.LogError("unitLogic could not be found in the unitGameObjectsByID dictionary.");
        }
        
        GameObject tileGameObject;
        if (!TileVisual.tileGameObjectsByID.TryGetValue(current.uniqueID, out tileGameObject))
        {
            Debug.LogError("tileLogic could not be found in the tileGameObjectsByID dictionary.");
        }
        
        GameObject destinationGameObject;
        if (!TileVisual.tileGameObjectsByID.TryGetValue(destination.uniqueID, out destinationGameObject))
        {
            Debug.LogError("tileLogic could not be found in the tileGameObjectsByID dictionary.");
        }

        var unitVisual = unitGameObject.GetComponent<UnitVisual>();
        // The current tile is passed as the start of the step and the destination as its end.
        unitVisual.MoveUnitOneTile(tileGameObject, destinationGameObject);
        unitVisual.SetActionPointText(actionPoints);

        Audio.instance.MoveSoundPlay();

    }

}
