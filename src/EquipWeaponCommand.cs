/*
 * Mounts a weapon on a port. The weapon prefab is spawned at the port's position and rotation,
 * tagged and registered by uniqueID, parented to the port and filled with its asset data. The port
 * marker is hidden while the weapon occupies the port, and DestroyWeaponCommand reverses both the
 * registration and the hiding.
 */
using DG.Tweening;
using UnityEngine;

public class EquipWeaponCommand : Command
{

    WeaponLogic weaponLogic;
    PortLogic portLogic;

    public EquipWeaponCommand(WeaponLogic weaponLogic, PortLogic portLogic)
    {
        this.weaponLogic = weaponLogic;
        this.portLogic =portLogic;
    }

    public override void StartCommandExecution()
    {
        VisualEquipWeapon();
        base.StartCommandExecution();
    }
        
    private void VisualEquipWeapon()
    {
        GameObject portGameObject;
        if (!PortVisual.portGameObjectsByID.TryGetValue(portLogic.uniqueID, out portGameObject))
        {
            Debug.LogError("portLogic could not be found in the portGameObjectsByID dictionary.");
        }

        GameObject weaponGameObject = GameObject.Instantiate(weaponLogic.weaponSOAsset.weaponPrefab,portGameObject.transform.position,portGameObject.transform.rotation);


        weaponGameObject.AddComponent<IDHolder>().uniqueID = weaponLogic.uniqueID;
        WeaponVisual.weaponGameObjectsByID.Add(weaponLogic.uniqueID, weaponGameObject);
        weaponGameObject.transform.position = portGameObject.transform.position;
        weaponGameObject.transform.rotation = portGameObject.transform.rotation;
        // As a child of the port, which is itself a child of the unit, the weapon moves and turns
        // with the unit.
        weaponGameObject.transform.SetParent(portGameObject.transform);

        weaponGameObject.GetComponent<WeaponVisual>().InsertSOAssetInfo(weaponLogic.weaponSOAsset);      

        // The marker is hidden rather than destroyed, so DestroyWeaponCommand can show it again.
        portGameObject.GetComponent<PortVisual>().SetPortVisible(false);
        Audio.instance.SoundEffectsPlay("equipSound"); 
    }
    
}
