/*
 * Logic of an equipped weapon: health and damage copied from its asset, an optional effect created
 * by type name, and a static registry by ID.
 */
using System;
using Assets.Scripts.Logic;
using System.Collections.Generic;

public class WeaponLogic
{
    public static Dictionary<int, WeaponLogic> weaponLogicsByID = new Dictionary<int, WeaponLogic>();
    public WeaponSOAsset weaponSOAsset;
    public int uniqueID;
       
    public PortLogic portLogic;

    public WeaponEffect weaponEffect;

    public int health;
    public int damage;
                    
    public WeaponLogic(PortLogic portLogic, WeaponSOAsset weaponSOAsset)
    {
        this.weaponSOAsset = weaponSOAsset;
        this.uniqueID = IDFactory.GetUniqueID();
        // portLogic is set before the effect is created because effects reach the unit through
        // weaponLogic.portLogic while registering.
        this.portLogic = portLogic;
        this.health = weaponSOAsset.health;
        this.damage = weaponSOAsset.damage;
        if (this.weaponSOAsset.weaponScriptName != null && this.weaponSOAsset.weaponScriptName != "")
        {
            // weaponScriptName must name a WeaponEffect subclass whose constructor takes a
            // WeaponLogic, e.g. FlagellumEffect.
            this.weaponEffect = Activator.CreateInstance(Type.GetType(this.weaponSOAsset.weaponScriptName), new object[] { this }) as WeaponEffect;
            this.weaponEffect.RegisterEventEffect();
        }

        weaponLogicsByID.Add(this.uniqueID, this);
    }

    public void UnregisterWeaponEffect()
    {
        if (this.weaponSOAsset.weaponScriptName != null && this.weaponSOAsset.weaponScriptName != "")
        {
            if(weaponEffect != null)
            this.weaponEffect.UnregisterEventEffect();
        }
    }

    /// <summary>
    /// Destruction is queued once, by the hit that brings health to zero or less; health then
    /// stays at zero.
    /// </summary>
    public void TakeDamage(int damage)
    {
        health -= damage;
        if(health <= 0)
        {
            // E.g. health 3 and damage 5: health is -2, and -2+5 > 0, so destruction is queued and
            // health becomes 0; a later hit of 2 gives -2+2 = 0, so nothing is queued again.
            if (health + damage > 0)
            new DestroyWeaponCommand(this).AddToQueue();
            health = 0;
        }
    }
}
