/*
 * Queued command that restores every tile's original color, clearing any move-range highlight, and
 * only then calls the base command step.
 */
using UnityEngine;

public class ClearMoveRangeCommand : Command
{
    private UnitLogic unitLogic;

    public ClearMoveRangeCommand(UnitLogic unitLogic)
    {
        this.unitLogic = unitLogic;
    }

    public override void StartCommandExecution()
    {
        removeVisualMoveRange();
        base.StartCommandExecution();
    }

    public void removeVisualMoveRange()
    {
        var array = GlobalSettings.instance.tableLogic.tileLogics;
        var i = array.GetUpperBound(0);
        var j = array.GetUpperBound(1);
        // Walks the whole 2D tile grid between its lower and upper bounds, finding each tile's
        // GameObject through its uniqueID in TileVisual's map.
        for (int x = array.GetLowerBound(0); x <= i; x++)
        {
            for (int y = array.GetLowerBound(1); y <= j; y++)
            {
                TileLogic currentTileLogic = array[x, y];

                GameObject tileGO;
                TileVisual.tileGameObjectsByID.TryGetValue(currentTileLogic.uniqueID, out tileGO);

                TileVisual tileVisual = tileGO.GetComponent<TileVisual>();
                tileVisual.revertColor();
            }
        }
    }
}
