/// <summary>
/// Base for weapon effects; subclasses hook CauseEventEffect to a unit event and detach it on
/// unregister.
/// </summary>
public class WeaponEffect
{
    protected WeaponLogic weaponLogic;

    public WeaponEffect(WeaponLogic weaponLogic)
    {
        this.weaponLogic = weaponLogic;
    }

    public virtual void RegisterEventEffect()
    {

    }

    public virtual void UnregisterEventEffect()
    {

    }

    public virtual void CauseEventEffect()
    {

    }
}
