/*
 * Game-logic model of one unit: action and health points, ports kept in a fixed order of IDs, and
 * three events that weapon effects subscribe to. The constructor hooks the unit to its player's
 * turn events, which are relayed as the unit's own, and records it by ID. Rotation shifts the ID
 * order and rebuilds port directions. An incoming attack goes through CanDefend, where a facing
 * shield may absorb it, before the unit takes damage.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Logic;
using UnityEngine;

public class UnitLogic : TileOccupier
{
    public UnitSOAsset unitSOAsset;
    public List<PortLogic> portLogics;
    public int remainingActionPoints;
    public int remainingHealthPoints;
    /// <summary>
    /// Static, so entries survive scene loads until MainMenu.ClearGame empties it.
    /// </summary>
    public static Dictionary<int, UnitLogic> unitLogicsByID = new Dictionary<int, UnitLogic>();
    public delegate void MyAttackDelegate();
    public event MyAttackDelegate AttackEvent;
    public delegate void MyEndTurnDelegate();
    public event MyEndTurnDelegate EndTurnEvent;
    public delegate void MyStartTurnDelegate();
    public event MyStartTurnDelegate StartTurnEvent;

    /// <summary>
    /// Port IDs in index order; index i maps to direction indexToTileNeighborDirection[i], and
    /// portLogics is rebuilt from this list.
    /// </summary>
    private List<int> portIDs;
    public override int uniqueID { get; set; }

    public override PlayerLogic playerLogic { get; set; }

    public override TileLogic tileLogic { get; set; }

    public UnitLogic(PlayerLogic playerLogic, TileLogic tileLogic, UnitSOAsset unitSOAsset)
    {
        uniqueID = IDFactory.GetUniqueID();

        this.playerLogic = playerLogic;
        this.playerLogic.EndTurnEvent += OnTurnEnd;

        this.tileLogic = tileLogic;

        portLogics = new List<PortLogic>();
        portIDs = new List<int>();

        this.unitSOAsset = unitSOAsset;
        this.remainingActionPoints = unitSOAsset.actionPoints;
        this.remainingHealthPoints = unitSOAsset.healthPoints;

        unitLogicsByID.Add(uniqueID, this);
        playerLogic.StartTurnEvent += OnTurnStart;
    }

    public void UnregisterOnTurnEndEvent()
    {
        playerLogic.EndTurnEvent -= OnTurnEnd;
    }

    public void RotatePortLogics(bool clockwise)
    {
        // Needs at least one port, because portIDs[0] is read before either loop.
        int rememberFirstID = portIDs[0];
        if (clockwise)
        {
            // Shifts every ID one place up and wraps the last one to the front: [a,b,c,d] becomes
            // [d,a,b,c]. The first ID is saved beforehand because slot 0 is overwritten first.
            for (int i = portIDs.Count - 1; i >= 0; i--)
            {
                if (i == portIDs.Count - 1)
                {
                    portIDs[0] = portIDs[i];
                }
                if (i == 1)
                {
                    portIDs[i] = rememberFirstID;
                    continue;
                }

                if (i != 0)
                {
                    portIDs[i] = portIDs[i - 1];
                }
            }
        }
        else
        {
            // Shifts every ID one place down and wraps the first one to the end: [a,b,c,d] becomes
            // [b,c,d,a].
            for (int i = 0; i < portIDs.Count; i++)
            {
                if (i == portIDs.Count - 1)
                {
                    portIDs[i] = rememberFirstID;
                }
                else
                {
                    portIDs[i] = portIDs[i + 1];
                }
            }
        }

        // Rebuilding reassigns each port's direction by its new index, which is what actually
        // turns the weapons.
        UpdatePortLogicsList();
    }

    //Fine as long as ports are visually oriented to the correct neighbors!
    public PortLogic DirectionToPortLogic(Direction direction)
    {
        foreach (PortLogic portLogic in portLogics)
        {
            if (portLogic.assignedDirection == direction)
            {
                return portLogic;
            }
        }

        return null;
    }

    public void CreatePortLogic(int index)
    {
        Direction direction = GlobalSettings.instance.indexToTileNeighborDirection[index];
        PortLogic portLogic = new PortLogic(playerLogic, this, direction);
        // The ID and the port are appended together, so positions in portIDs and portLogics stay
        // matched.
        portIDs.Add(portLogic.uniqueID);
        portLogics.Add(portLogic);

        new CreatePortCommand(portLogic, index, this).AddToQueue();
    }

    public void EquipItem(Direction direction, ItemLogic itemLogic, TileLogic tileLogic, bool handleVisual)
    {
        PortLogic portLogic = DirectionToPortLogic(direction);
        // A port holds one weapon; if it is occupied nothing happens and the item stays on its
        // tile.
        if (portLogic.weaponLogic == null)
        {
            // Creating the WeaponLogic registers its effect at once, so a flagellum adds its buff
            // during this call.
            WeaponLogic weaponLogic = new WeaponLogic(portLogic, itemLogic.weaponSOAsset);
            portLogic.weaponLogic = weaponLogic;
            portLogic.weaponLogic.portLogic = portLogic;
            tileLogic.itemLogic = null;

            ItemLogic.itemLogicsByID.Remove(itemLogic.uniqueID);

            if (handleVisual)
            {
                new DestroyItemCommand(itemLogic).AddToQueue();
                new EquipWeaponCommand(portLogic.weaponLogic, portLogic).AddToQueue();
            }
        }
    }

    public void AttackLogic()
    {
        // Only projectile weapons count; a unit with only melee or defensive weapons cannot attack
        // this way.
        bool hasWeapons = false;
        foreach(var portLogic in portLogics)
        {
            if (portLogic.weaponLogic != null)
            {
                if(portLogic.weaponLogic.weaponSOAsset.weaponType == WeaponType.Projectile)
                {
                    hasWeapons = true;
                }
            }
        
        }

        if (hasWeapons == false)
        {
            return;
        }


        // Attacking spends all remaining points, e.g. 3 becomes 0, and then raises AttackEvent,
        // which SporeLobberEffect answers with a projectile; with 0 points nothing happens.
        if (this.remainingActionPoints > 0)
        {
            remainingActionPoints = 0;

            new SetActionPointsCommand(remainingActionPoints, this).AddToQueue();

            if(AttackEvent != null) AttackEvent();
        }
    }

    public void OnTurnEnd()
    {
        if (EndTurnEvent != null) EndTurnEvent();
    }

    public void OnTurnStart()
    {
        if (StartTurnEvent != null) StartTurnEvent();
    }

    private void UpdatePortLogicsList()
    {
        portLogics.Clear();
        for (int i = 0; i < portIDs.Count; i++)
        {
            // If a port ID has no registry entry the rebuild stops there, leaving portLogics
            // holding only the ports before it.
            if (PortLogic.portLogicsByID.TryGetValue(portIDs[i], out var portLogic))
            {
                portLogic.assignedDirection = GlobalSettings.instance.indexToTileNeighborDirection[i];
                portLogics.Add(portLogic);
            }
            else
            {
                Debug.LogError("No portLogic found for portID " + portIDs[i] + " when logically updating units ports.");
                return;
            }
        }
    }

    public bool AttackedBy(TileLogic attacker)
    {
        // CanDefend has side effects: when it returns true the shield has already taken the
        // damage, so the unit is left unharmed and false is returned.
        if (!CanDefend(attacker))
        {
            if (attacker.tileOccupier.GetType().Equals(typeof(ProjectileLogic)))
            {           
                ProjectileLogic projLogic = (ProjectileLogic)attacker.tileOccupier;
                this.TakeDamage(projLogic.damage);
            }
            else if(attacker.tileOccupier.GetType().Equals(typeof(UnitLogic)))
            {
                // The attacker's port that faces this unit supplies the damage: its projectile's
                // damage if the weapon has a projectile asset, otherwise the weapon's own damage.
                Direction dirFromTile = attacker.GetDirectionFromTileLogic(this.tileLogic);
                PortLogic attackersPortLogic = ((UnitLogic)attacker.tileOccupier).DirectionToPortLogic(dirFromTile);
                if(attackersPortLogic.weaponLogic.weaponSOAsset.projectileSOAsset != null)
                {
                  
                    this.TakeDamage(attackersPortLogic.weaponLogic.weaponSOAsset.projectileSOAsset.damage);

                    return true;
                }

                this.TakeDamage(attackersPortLogic.weaponLogic.damage);
            }

            return true;
        }
        return false;
    }

    public bool CanDefend(TileLogic attacker)
    {
        // Only a defensive weapon in the port facing the attacker can block; then the shield, not
        // the unit, takes the damage.
        Direction attackFromDir = this.tileLogic.GetDirectionFromTileLogic(attacker);
        PortLogic portLogic = DirectionToPortLogic(attackFromDir);
        if (portLogic != null && portLogic.weaponLogic != null)
        {                
            if (portLogic.weaponLogic.weaponSOAsset.weaponType == WeaponType.Defensive)
            {
                if (attacker.tileOccupier.GetType().Equals(typeof(ProjectileLogic)))
                {
                    new BlockCommand(this).AddToQueue();

                    ProjectileLogic projLogic = (ProjectileLogic)attacker.tileOccupier;
                    portLogic.weaponLogic.TakeDamage(projLogic.damage);
                    Debug.Log("Doing shield defend against projectile!");

                    return true; // Ending attack. We dont want to hurt the unit with the damage.
                }
                else //Is Melee or Projectile
                {
                    Direction dirFromTile = attacker.GetDirectionFromTileLogic(this.tileLogic);                                    
                    PortLogic attackersPortLogic = ((UnitLogic)attacker.tileOccupier).DirectionToPortLogic(dirFromTile);
                    // A block command is queued only for non-melee attackers; melee hits are
                    // absorbed without one.
                    if (attackersPortLogic.weaponLogic.weaponSOAsset.weaponType != WeaponType.Melee)
                    {
                        new BlockCommand(this).AddToQueue();

                        // Non-melee weapons with a projectile asset deal that projectile's damage
                        // to the shield; others fall through to their own damage below.
                        if (attackersPortLogic.weaponLogic.weaponSOAsset.projectileSOAsset != null)
                        {                            
                            portLogic.weaponLogic.TakeDamage(attackersPortLogic.weaponLogic.weaponSOAsset.projectileSOAsset.damage);
                            return true;
                        }                            
                    }

                    Debug.Log("Doing shield defend against melee!");

                    portLogic.weaponLogic.TakeDamage(attackersPortLogic.weaponLogic.damage);
                    return true;
                }
            }
        }
        return false;
    }

    public void TakeDamage(int damage)
    {
        // Health can go below zero, e.g. 5 health and 7 damage leaves -2, which still triggers
        // destruction; the command gets the value after subtraction.
        this.remainingHealthPoints -= damage;

        new TakeDamageCommand(remainingHealthPoints, this).AddToQueue();

        if (this.remainingHealthPoints <= 0)
        {
            GlobalSettings.instance.tableLogic.DestroyUnitLogic(this, true);
        }
    }
}
