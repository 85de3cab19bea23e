/*
 * Spawns the prefab for an item on top of the GameObject of the tile it lies on. The new object is
 * tagged with the item's uniqueID and registered in ItemVisual.itemGameObjectsByID, where later
 * commands such as DestroyItemCommand find it by that ID.
 */
using UnityEngine;

public class CreateItemCommand : Command
{
    ItemLogic itemLogic;
    TileLogic tileLogic;

    WeaponSOAsset weaponSOAsset;

    public CreateItemCommand(ItemLogic itemLogic, TileLogic tileLogic)
    {
        this.itemLogic = itemLogic;
        this.tileLogic = tileLogic;
    }

    public override void StartCommandExecution()
    {
        VisualCreateItem();
        base.StartCommandExecution();
    }
        
    private void VisualCreateItem()
    {
        GameObject tileGameObject;
        if (!TileVisual.tileGameObjectsByID.TryGetValue(tileLogic.uniqueID, out tileGameObject))
        {
            Debug.LogError("tileLogic could not be found in the unitGameObjectsByID dictionary.");
        }
    
        // The item copies the tile's position with z lowered by 0.1, which separates it in depth
        // from the tile sprite.
        GameObject itemGameObject = GameObject.Instantiate(itemLogic.weaponSOAsset.itemPrefab, tileGameObject.transform.position + new Vector3(0,0,-0.1f), Quaternion.identity);
        itemGameObject.AddComponent<IDHolder>().uniqueID = itemLogic.uniqueID;
        itemGameObject.GetComponent<ItemVisual>().InsertSOAssetInfo(itemLogic.weaponSOAsset);
        // Dictionary.Add throws if this uniqueID is already registered, so an ID can be registered
        // only once until it is removed again.
        ItemVisual.itemGameObjectsByID.Add(itemLogic.uniqueID, itemGameObject);
    }
    
}
