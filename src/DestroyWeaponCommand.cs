/*
 * Removes an equipped weapon. Its GameObject leaves WeaponVisual.weaponGameObjectsByID, death
 * particles spawn in its place and the port's link to the weapon is cleared. The port marker
 * hidden by EquipWeaponCommand is then shown again, and the weapon object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DestroyWeaponCommand : Command
{

    WeaponLogic weaponLogic;
    
    public DestroyWeaponCommand(WeaponLogic weaponLogic)
    {
        this.weaponLogic = weaponLogic;
    }

    public override void StartCommandExecution()
    {
        VisualDestroyWeapon();
        Debug.Log("Doing visual destroy of shield");
        base.StartCommandExecution();
    }
    

    private void VisualDestroyWeapon()
    {
        GameObject weaponGameObject;

        if (!WeaponVisual.weaponGameObjectsByID.TryGetValue(weaponLogic.uniqueID, out weaponGameObject))
        {
            Debug.LogError("Tried to delete a Weapon Logic that had no corresponding GameObject");
        }
    
        WeaponVisual.weaponGameObjectsByID.Remove(weaponLogic.uniqueID);
        
        GameObject.Instantiate(GlobalSettings.instance.deathParticlesGO, weaponGameObject.transform.position, weaponGameObject.transform.rotation);

        // After this, the port reads as empty to code checking portLogic.weaponLogic, such as the
        // tooltip loops in the select and rotate commands.
        weaponLogic.portLogic.weaponLogic = null;
        WeaponVisual.weaponGameObjectsByID.Remove(weaponLogic.uniqueID);
        
        GameObject portGameObject;
        // The port is reached through weaponLogic.portLogic, which stays set even though the
        // port's own weaponLogic was cleared above.
        PortVisual.portGameObjectsByID.TryGetValue(weaponLogic.portLogic.uniqueID, out portGameObject);
        portGameObject.GetComponent<PortVisual>().SetPortVisible(true);
        GameObject.Destroy(weaponGameObject);
    }
    
}
