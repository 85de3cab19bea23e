/*
 * Tears down a unit's visuals and team membership. The unit, its ports and any equipped weapons
 * are dropped from their ID dictionaries, and death particles spawn where the unit stood. The unit
 * then leaves its player's team, the team is removed from the turn order once it is empty, and the
 * unit's GameObject is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DestroyUnitCommand : Command
{

    UnitLogic unitLogic;
    
    public DestroyUnitCommand(UnitLogic unitLogic)
    {
        this.unitLogic = unitLogic;
    }

    public override void StartCommandExecution()
    {
        VisualDestroyUnit();
        Debug.Log("Doing visual destroy of unit");
        base.StartCommandExecution();
    }

    private void VisualDestroyUnit()
    {
        GameObject unitGameObject;
        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject))
        {
            Debug.LogError("Tried to delete a Unit Logic that had no corresponding GameObject");
        }
        UnitVisual.unitGameObjectsByID.Remove(unitLogic.uniqueID);
        
        // Ports and equipped weapons were parented under the unit, so only their dictionary
        // entries are removed here; Unity destroys child objects along with the unit object.
        foreach (var portLogic in unitLogic.portLogics)
        {
            if (portLogic.weaponLogic != null)
            {
                WeaponVisual.weaponGameObjectsByID.Remove(portLogic.weaponLogic.uniqueID);
            }

            PortVisual.portGameObjectsByID.Remove(portLogic.uniqueID);
        }
        
        // Spawned before Destroy, while the unit's transform can still be read.
        GameObject.Instantiate(GlobalSettings.instance.deathParticlesGO, unitGameObject.transform.position, unitGameObject.transform.rotation);

        unitLogic.playerLogic.RemoveUnitFromTeam(unitLogic);
        if (unitLogic.playerLogic.TeamIsEmpty())
        {
            // The team is identified to TurnManager by the player asset's name.
            TurnManager.instance.RemoveTeam(unitLogic.playerLogic.playerSOAsset.name);
        }

        Audio.instance.SoundEffectsPlay("deathSound");
        GameObject.Destroy(unitGameObject);
    }
    
}
