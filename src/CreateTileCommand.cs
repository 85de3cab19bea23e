/*
 * Instantiates the tile prefab at a grid cell's world position under the table object and tags it
 * with the tile's uniqueID. It is then registered in TileVisual.tileGameObjectsByID, the lookup
 * that the unit, item, weapon and move commands read.
 */
using UnityEngine;

public class CreateTileCommand : Command
{
    TileLogic tileLogic;

    int x;
    int y;

    public CreateTileCommand(TileLogic tileLogic, int x, int y)
    {
        this.tileLogic = tileLogic;

        this.x = x;
        this.y = y;
    }

    public override void StartCommandExecution()
    {
        VisualCreateTile();
        base.StartCommandExecution();
    }
    
    private void VisualCreateTile()
    {
        var xOffset = GlobalSettings.instance.xOffset;
        var yOffset = GlobalSettings.instance.yOffset;
        float xPos = x * xOffset;
        // Odd rows shift right by half a column, staggering rows into a hex layout; with xOffset
        // 2, cell (3,1) lands at x = 6 + 1 = 7 while cell (3,0) stays at 6.
        if (y % 2 != 0)
        {
            xPos += xOffset/2;
        }
        GameObject createdTileVisual = GameObject.Instantiate(GlobalSettings.instance.tilePrefab, new Vector3(xPos,y*yOffset,0), Quaternion.identity);
        createdTileVisual.transform.SetParent(GlobalSettings.instance.tableVisual.gameObject.transform);
        createdTileVisual.AddComponent<IDHolder>().uniqueID = tileLogic.uniqueID;
        TileVisual.tileGameObjectsByID.Add(tileLogic.uniqueID, createdTileVisual);
    }
    
}
