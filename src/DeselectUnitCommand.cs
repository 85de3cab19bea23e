/*
 * Undoes the selection display for a unit. It hides the UI elements, clears one weapon tooltip
 * slot per port, turns off the unit's selection highlight and plays the deselect sound. A null
 * unit, or a unit with no tile, is skipped with a log message.
 */
using UnityEngine;

public class DeselectUnitCommand : Command
{

    UnitLogic unitLogic;

    public DeselectUnitCommand(UnitLogic unitLogic)
    {
        this.unitLogic = unitLogic;
    }

    public override void StartCommandExecution()
    {
        VisualDeselectUnit();
        base.StartCommandExecution();
    }
    
    private void VisualDeselectUnit()
    {
        if (unitLogic == null || unitLogic.tileLogic == null)
        {
            Debug.Log("Cannot visually deselect a null unit");
            return;
        }

        Debug.Log("Visually deselecting Unit");
        GameObject unitGameObject;
        if (!UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject))
        {
            Debug.LogError("unitLogic could not be found in the unitGameObjectsByID dictionary.");
        }

        GameObject tileGameObject;

        if (!TileVisual.tileGameObjectsByID.TryGetValue(unitLogic.tileLogic.uniqueID, out tileGameObject))
        {
            Debug.LogError("tilelogic could not be found in the unitGameObjectsByID dictionary.");
        }  

        UIVisual.instance.DisableUIElements();
        // i counts ports, so slots 0 to portLogics.Count-1 are cleared; these are the same slots
        // SelectUnitCommand fills by port index.
        int i = 0;
        foreach (var p in unitLogic.portLogics)
        {
            UIVisual.instance.ResetWeaponTooltip(i);
            i++;
        }
            unitGameObject.GetComponent<UnitVisual>().SetSelectionActive(false);
          Audio.instance.SoundEffectsPlay("deselectCellSound");
    }

}
