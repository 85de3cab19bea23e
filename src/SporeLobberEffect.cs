/*
 * When its unit attacks, launches the weapon's projectile from the unit in the direction the port
 * faces.
 */
using UnityEngine;

public class SporeLobberEffect : WeaponEffect
{
    protected ProjectileSOAsset projectileSOAsset;
    public SporeLobberEffect(WeaponLogic weaponLogic) : base(weaponLogic)
    {
        // The projectile asset is read once here; weaponLogic is already assigned by the base
        // constructor.
        projectileSOAsset = this.weaponLogic.weaponSOAsset.projectileSOAsset;
    }

    public override void RegisterEventEffect()
    {
        weaponLogic.portLogic.unitLogic.AttackEvent += CauseEventEffect;
        Debug.Log("Registered spore lobber effect!");
    }

    public override void UnregisterEventEffect()
    {
        weaponLogic.portLogic.unitLogic.AttackEvent -= CauseEventEffect;
        Debug.Log("Registered spore lobber effect!");
    }

    public override void CauseEventEffect()
    {
        Debug.Log("Doing logic and visual of spore lobber Attack event");
        PortLogic portLogic = weaponLogic.portLogic;
        UnitLogic unitLogic = weaponLogic.portLogic.unitLogic;

        // assignedDirection is read at fire time, so any rotation made since equipping decides the
        // shot's direction.
        GlobalSettings.instance.tableLogic
                            .CreateProjectileLogic(projectileSOAsset, unitLogic, portLogic.assignedDirection);
    }
    
}
