/*
 * Colours the tiles a unit can reach with its remaining action points by flood-filling outward
 * across the six hex neighbours. A tile's colour doubles as its visited mark: only tiles still in
 * their original colour are recoloured or queued, so each tile is coloured once. Empty, live tiles
 * are queued with one point fewer. Tiles held by enemy units or by the current player's units are
 * coloured but never expanded.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowMoveRangeCommand : Command
{
    /// <summary>
    /// Tiles waiting to be expanded, paired position by position with rangeAPs, which holds the
    /// points left on arrival at each one.
    /// </summary>
    Queue<TileLogic> rangeQueue = new Queue<TileLogic>();
    Queue<int> rangeAPs = new Queue<int>();
    UnitLogic unitLogic;

    public ShowMoveRangeCommand(UnitLogic unitLogic)
    {
        this.unitLogic = unitLogic;
    }
    public override void StartCommandExecution()
    {
        GameObject unitGameObject;

        // With no unit GameObject or no tile there is nothing to show, but the base call still
        // runs.
        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject) || unitLogic.tileLogic == null)
        {
            base.StartCommandExecution();
            return;
        }
        showVisualMoveRange(unitLogic.tileLogic, unitLogic.remainingActionPoints);
        base.StartCommandExecution();
    }

    public void showVisualMoveRange(TileLogic currentTile, int remainingAP)
    {

        GameObject currentTileGameObject;
        TileVisual.tileGameObjectsByID.TryGetValue(currentTile.uniqueID, out currentTileGameObject);
        TileVisual currentTileVisual = currentTileGameObject.GetComponent<TileVisual>();

        if (remainingAP > 0)
        {

            // At most the starting tile passes this check, since every queued neighbour is
            // recoloured when it is queued; the start tile is queued again with its full points,
            // and on that repeat visit it fails this check and its coloured neighbours are
            // skipped.
            if (currentTileVisual.isOriginalColor())
            {
                currentTileVisual.updateColor(2);
                rangeQueue.Enqueue(currentTile);
                rangeAPs.Enqueue(remainingAP);
            }

            // Directions 0 to 5 are cast to Direction to reach each hex neighbour; a null means no
            // tile lies in that direction.
            for (int i = 0; i < 6; i++)
            {
                TileLogic newTileLogic = currentTile.GetTileLogicFromDirection((Direction) i);

                if (newTileLogic != null)
                {
                    GameObject newTileGameObject;
                    TileVisual.tileGameObjectsByID.TryGetValue(newTileLogic.uniqueID, out newTileGameObject);
                    TileVisual newTileVisual = newTileGameObject.GetComponent<TileVisual>();

                    // A tile held by a unit of a player other than the one whose turn it is gets
                    // code 1 and is not queued, so the fill stops at enemies.
                    if (newTileLogic.tileOccupier != null
                        && newTileLogic.tileOccupier.playerLogic != TurnManager.instance.GetWhoseTurn()
                        && newTileVisual.isOriginalColor())
                    {
                        newTileVisual.updateColor(1);
                    }
                    else if (newTileLogic.tileOccupier == null && newTileVisual.isOriginalColor() && !newTileLogic.IsDead())
                    {                      
                        // An empty, live tile gets code 0 and is queued with one point less. With
                        // 2 points, direct neighbours are queued with 1 and their neighbours with
                        // 0. A tile reached with 0 is coloured but not expanded, because the
                        // remainingAP check fails for it.
                        newTileVisual.updateColor(0);
                        
                        rangeQueue.Enqueue(newTileLogic);
                        rangeAPs.Enqueue(remainingAP - 1);
                    }
                    else if (newTileLogic.tileOccupier != null
                        && newTileLogic.tileOccupier.playerLogic == TurnManager.instance.GetWhoseTurn()
                        && newTileVisual.isOriginalColor())
                    {
                        // A tile held by one of the current player's units gets code 2, like the
                        // start tile, and is not expanded.
                        newTileVisual.updateColor(2);
                    }
                }
            }

        }
        // The queues are fields shared by every nested call, so whichever call is running drains
        // them, and both are empty when the outermost call returns. Because tiles are coloured on
        // first reach, a tile keeps the point count of the path that reached it first.
        while (rangeQueue.Count > 0)
        {
            this.showVisualMoveRange(rangeQueue.Dequeue(), rangeAPs.Dequeue());
        }
    }
}
