/*
 * Plays a rocket launch effect by spawning the rocket particle prefab at a weapon's position and
 * rotation.
 */
using UnityEngine;
using DG.Tweening;

public class FireRocketCommand : Command
{

    WeaponLogic weaponLogic;

    public FireRocketCommand(WeaponLogic weaponLogic)
    {
        this.weaponLogic = weaponLogic;
    }

    public override void StartCommandExecution()
    {
        VisualFireRocket();
        base.StartCommandExecution();
    }

    private void VisualFireRocket()
    {
        GameObject weaponVisual;

        if (!WeaponVisual.weaponGameObjectsByID.TryGetValue(weaponLogic.uniqueID, out weaponVisual))
        {
            Debug.LogError("Could not find rocket GO in weapon GO dictionary");
        }
        
        GameObject particleSystem = GameObject.Instantiate(GlobalSettings.instance.rocketParticlesGO, weaponVisual.transform.position, weaponVisual.transform.rotation);

        // The particles are parented to the weapon, so they follow it if the unit moves or rotates
        // while they play.
        particleSystem.transform.SetParent(weaponVisual.transform);
    }

}
