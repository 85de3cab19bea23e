/*
 * Draws a unit's planned path: the path's tile logics are turned into their tile GameObjects in
 * the same order and passed to UnitVisual.DrawMovementPath.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveUnitCommand : Command
{
    UnitLogic unitLogic;
    List<TileLogic> tileLogics;


    public MoveUnitCommand(UnitLogic unitLogic, List<TileLogic> tileLogics)
    {
        this.unitLogic = unitLogic;
        this.tileLogics = tileLogics;
    }

    public override void StartCommandExecution()
    {
        VisualMoveUnit();
        base.StartCommandExecution();
    }

    private void VisualMoveUnit()
    {
        Debug.Log("Visually drawing move unit path");
        GameObject unitGameObject;
        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject))
        {
            Debug.LogError("unitLogic could not be found in the unitGameObjectsByID dictionary.");
        }
        List<GameObject> tileGameObjects = new List<GameObject>();
        foreach (TileLogic t in tileLogics)
        {
            GameObject tileGameObject;
            // Tiles with no registered GameObject are left out silently, so the drawn path can
            // have fewer points than tileLogics.
            if (TileVisual.tileGameObjectsByID.TryGetValue(t.uniqueID, out tileGameObject))
            {
                tileGameObjects.Add(tileGameObject);
            }
        }
        
        unitGameObject.GetComponent<UnitVisual>().DrawMovementPath(tileGameObjects); 
    }   
}
