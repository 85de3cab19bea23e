/*
 * Spawns a unit's prefab over its tile and swaps in the owning player's unit sprite. It then tags
 * the object with the unit's uniqueID, writes the unit's remaining action points on it and
 * registers it in UnitVisual.unitGameObjectsByID. The port, selection, movement and destroy
 * commands all look units up in that dictionary.
 */
using UnityEngine;

public class CreateUnitCommand : Command
{
    UnitLogic unitLogic;
    TileLogic tileLogic;

    public CreateUnitCommand(UnitLogic unitLogic, TileLogic tileLogic)
    {
        this.tileLogic = tileLogic;
        this.unitLogic = unitLogic;
    }

    public override void StartCommandExecution()
    {
        VisualCreateUnit();
        base.StartCommandExecution();
    }
        
    private void VisualCreateUnit()
    {
        Debug.Log("visually Creating Unit");
        GameObject tileGameObject;
        if (!TileVisual.tileGameObjectsByID.TryGetValue(tileLogic.uniqueID, out tileGameObject))
        {
            Debug.LogError("tileLogic could not be found in the unitGameObjectsByID dictionary.");
        }
    
        // Uses the same 0.1 z lowering as items and weapons, separating the unit in depth from its
        // tile.
        GameObject unitGameObject = GameObject.Instantiate(unitLogic.unitSOAsset.unitPrefab, tileGameObject.transform.position + new Vector3(0,0,-0.1f), Quaternion.identity);
        // The sprite comes from the player asset rather than from the unit prefab, so the unit's
        // look depends on its owner.
        unitGameObject.GetComponent<SpriteRenderer>().sprite = unitLogic.playerLogic.playerSOAsset.unitSprite;
        unitGameObject.AddComponent<IDHolder>().uniqueID = unitLogic.uniqueID;
        unitGameObject.GetComponent<UnitVisual>().SetActionPointText(unitLogic.remainingActionPoints);
        UnitVisual.unitGameObjectsByID.Add(unitLogic.uniqueID, unitGameObject);
    }
}
