/*
 * Removes an item's visual by dropping its ID from ItemVisual.itemGameObjectsByID and destroying
 * its GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class DestroyItemCommand : Command
{
    ItemLogic itemLogic;

    public DestroyItemCommand(ItemLogic itemLogic)
    {

        this.itemLogic = itemLogic;
    }

    public override void StartCommandExecution()
    {
        VisualDestroyItem();
        base.StartCommandExecution();
    }
        
    private void VisualDestroyItem()
    {
        GameObject itemGameObject;
        if (!ItemVisual.itemGameObjectsByID.TryGetValue(itemLogic.uniqueID, out itemGameObject))
        {
            Debug.LogError("Tried to delete a item Logic that had no corresponding GameObject");
        }
        // Removing the entry before destroying leaves no dictionary entry pointing at a destroyed
        // object; Remove on an unknown ID just returns false.
        ItemVisual.itemGameObjectsByID.Remove(itemLogic.uniqueID);
        GameObject.Destroy(itemGameObject);
    }
    
}
