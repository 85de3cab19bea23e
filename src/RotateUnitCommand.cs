/*
 * Rotates a unit and refreshes its UI. All port GameObjects are collected in port order, and the
 * action point label and unit tooltip are updated from values captured at construction. Each
 * weapon tooltip slot is then cleared and refilled. Finally the ports are handed to
 * UnitVisual.rotations together with the direction.
 */
using System.Collections.Generic;
using UnityEngine;

public class RotateUnitCommand : Command
{
    bool clockwise;
    UnitLogic unitLogic;

    int remainingAP;
    int remainingHP;

    public RotateUnitCommand(UnitLogic unitLogic, bool clockwise)
    {
        this.clockwise = clockwise;
        this.unitLogic = unitLogic;
        // AP and HP are copied at construction, so the label and tooltip show the values from when
        // the command was built.
        this.remainingAP = unitLogic.remainingActionPoints;
        this.remainingHP = unitLogic.remainingHealthPoints;
    }

    public override void StartCommandExecution()
    {
        VisualRotateUnit();
        base.StartCommandExecution();
    }
        
    private void VisualRotateUnit()
    {
        Debug.Log("Visually Rotating Unit");
        List<GameObject> portGameObjects = new List<GameObject>();
        foreach (var portLogic in unitLogic.portLogics)
        {
            GameObject portVisual;
            if (!PortVisual.portGameObjectsByID.TryGetValue(portLogic.uniqueID, out portVisual))
            {
                Debug.LogError("Cannot find a gameobject for the port by id: "+ portLogic.uniqueID);
                // Returning on the first missing port skips the whole command body, so no label,
                // tooltip or rotation is changed at all.
                return;
            }
            portGameObjects.Add(portVisual);            
        }
        GameObject unitGameObject;
        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject))
        {
            Debug.LogError("Cannot find a gameobject for the unit by id: "+ unitLogic.uniqueID);           
        }

        unitGameObject.GetComponent<UnitVisual>().SetActionPointText(remainingAP);
        int i = 0;
        UIVisual.instance.SetUnitTooltipVisuals(unitLogic.unitSOAsset,unitLogic.playerLogic.playerSOAsset, remainingAP, remainingHP);
        foreach (var port in unitLogic.portLogics)
        {
            // Each slot is cleared first, so a slot whose port has no weapon ends up empty; slot i
            // matches port i in portLogics.
            UIVisual.instance.ResetWeaponTooltip(i);
            if (port.weaponLogic != null)
            {
                UIVisual.instance.PopulateWeaponTooltip(i, port.weaponLogic.weaponSOAsset, port.weaponLogic.health);
            }
            i++;
        }

        unitGameObject.GetComponent<UnitVisual>().rotations(clockwise, portGameObjects);
    }

}
