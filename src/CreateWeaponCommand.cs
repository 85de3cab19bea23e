/*
 * Spawns a weapon lying loose on a tile, as opposed to one mounted on a port by
 * EquipWeaponCommand. The prefab is placed over the tile, tagged with the weapon's uniqueID,
 * filled with its asset data through InsertSOAssetInfo and registered in
 * WeaponVisual.weaponGameObjectsByID.
 */
using DG.Tweening;
using UnityEngine;

public class CreateWeaponCommand : Command
{
    WeaponLogic weaponLogic;
    TileLogic tileLogic;


    public CreateWeaponCommand(WeaponLogic weaponLogic, TileLogic tileLogic)
    {
        this.tileLogic = tileLogic;
        this.weaponLogic = weaponLogic;

    }

    public override void StartCommandExecution()
    {
        VisualCreateWeapon();
        base.StartCommandExecution();
    }
        
    private void VisualCreateWeapon()
    {
        Debug.Log("visually Creating Weapon");
        GameObject tileGameObject;
        if (!TileVisual.tileGameObjectsByID.TryGetValue(tileLogic.uniqueID, out tileGameObject))
        {
            Debug.LogError("tileLogic could not be found in the unitGameObjectsByID dictionary.");
        }
    
        // Placed 0.1 lower in z than the tile, matching units and items.
        GameObject weaponGameObject = GameObject.Instantiate(weaponLogic.weaponSOAsset.weaponPrefab, tileGameObject.transform.position + new Vector3(0,0,-0.1f), Quaternion.identity);
        weaponGameObject.AddComponent<IDHolder>().uniqueID = weaponLogic.uniqueID;
        weaponGameObject.GetComponent<WeaponVisual>().InsertSOAssetInfo(weaponLogic.weaponSOAsset);
        // The equip, fire and destroy commands key this same dictionary by uniqueID, and Add
        // throws on a duplicate ID.
        WeaponVisual.weaponGameObjectsByID.Add(weaponLogic.uniqueID, weaponGameObject);
    }
   
    
}
