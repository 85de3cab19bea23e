/*
 * Updates a unit's health display to the given current health against the maximum from its unit
 * asset, then plays the hit sound.
 */
using UnityEngine;

public class TakeDamageCommand : Command
{
    int currentHP;
    UnitLogic unitLogic;

    public TakeDamageCommand(int currentHP,UnitLogic unitLogic)
    {
        // The health shown is the value passed in here, not one read from unitLogic when the
        // command runs.
        this.currentHP = currentHP;
        this.unitLogic = unitLogic;
    } 
    
    public override void StartCommandExecution()
    {
        VisualTakeDamage();
        base.StartCommandExecution();
    }
       
    private void VisualTakeDamage()
    {
        GameObject unitGameObject;
        UnitVisual.unitGameObjectsByID.TryGetValue(unitLogic.uniqueID, out unitGameObject);
        unitGameObject.GetComponent<UnitVisual>().UpdateHealth(currentHP, unitLogic.unitSOAsset.healthPoints);
        Audio.instance.SoundEffectsPlay("hitSound");
    }



}
