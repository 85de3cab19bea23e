/*
 * Shows a unit as selected. The unit tooltip is filled with the health and action points captured
 * at construction, and a weapon tooltip slot is filled for each port that holds a weapon. The UI
 * elements are then activated, the unit's selection highlight is turned on and the select sound
 * plays.
 */
using UnityEngine;

public class SelectUnitCommand : Command
{
    UnitLogic unitLogic;

    int remainingHealth;
    int remainingActionPoints;

    public SelectUnitCommand(UnitLogic unitLogic)
    {
        this.unitLogic = unitLogic;
        this.remainingHealth = unitLogic.remainingHealthPoints;
        this.remainingActionPoints  = unitLogic.remainingActionPoints;
    }

    public override void StartCommandExecution()
    {
        VisualSelectUnit();
        base.StartCommandExecution();
    }

    private void VisualSelectUnit()
    {
        // These checks run before any lookup, and a missing unit GameObject returns silently
        // below, so selecting a unit without a tile or GameObject shows nothing.
        if (unitLogic == null || unitLogic.tileLogic == null)
        {
            Debug.Log("Cannot select null unit");
            return;
        }
        
        Debug.Log("Visually Selecting Unit");
        GameObject unitGameObject;

        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject))
        {
            return;
        }
        GameObject tileGameObject;

        if (!TileVisual.tileGameObjectsByID.TryGetValue(unitLogic.tileLogic.uniqueID, out tileGameObject))
        {
            Debug.LogError("tilelogic could not be found in the unitGameObjectsByID dictionary.");
        }

        int i = 0;
        UIVisual.instance.SetUnitTooltipVisuals(unitLogic.unitSOAsset,unitLogic.playerLogic.playerSOAsset,remainingActionPoints,remainingHealth);
        
        foreach (var port in unitLogic.portLogics)
        {
            // i counts every port, including empty ones, so a weapon on port 2 always goes to slot
            // 2; empty slots are left as they are, and DeselectUnitCommand clears them.
            if (port.weaponLogic != null)
            {
                UIVisual.instance.PopulateWeaponTooltip(i, port.weaponLogic.weaponSOAsset, port.weaponLogic.health);
            }
            i++;
        }
        UIVisual.instance.ActivateUIElements();

        unitGameObject.GetComponent<UnitVisual>().SetSelectionActive(true);           
        Audio.instance.SoundEffectsPlay("selectCellSound");

    }

}
