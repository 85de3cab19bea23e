using Assets.Scripts.Logic;
using System.Collections.Generic;
using UnityEngine;

public class TileLogic : ToolTippable
{
    //static dictionary allows us to store and retrieve Unit logics that we create from everywhere in the code without needing a reference.
    public static Dictionary<int, TileLogic> tileLogicsByID = new Dictionary<int, TileLogic>();

    //a dictionary that maps neighbors of a tile logic with a key of which direction the neighbor is.
    public Dictionary<Direction, TileLogic> neighbors;
    public TileOccupier tileOccupier; //germs or projectiles (at the moment)

    //ID's
    public int uniqueID; //tile's ID

    //Unique items
    public ItemLogic itemLogic; //if this tile has an item it spawns in with

    //Coord
    public int x, y; 

    //custom data
    bool isDead;

    //Constructor
    public TileLogic(int x, int y)
    {
        isDead = false;
        this.x = x;
        this.y = y;
        neighbors = new Dictionary<Direction, TileLogic>();


        //add id to static dictionary
        uniqueID = IDFactory.GetUniqueID();
        tileLogicsByID.Add(uniqueID, this);
    }

    //check if somethings currently occupying the tile
    public bool IsOccupied()
    {
        //has an unliving or living thing on it
        if (tileOccupier != null)
        {
            return true;
        }
        //tile is dead
        else if (isDead == true)
            return true;
        return false;
    }

    //get string representation of location of tile
    public string GetLocation()
    {
        return x + "," + y;
    }

    //set the tile to 'dead' for the shrinking map mechanic
    public void SetDead()
    {
        isDead = true;
        TileVisual.tileGameObjectsByID[uniqueID].GetComponent<TileVisual>().originalColor = Color.red;
        TileVisual.tileGameObjectsByID[uniqueID].GetComponent<SpriteRenderer>().color = Color.red;
    }
    public bool IsDead()
    {
        return isDead;
    }

    //retrieve what tile is in the direction passed from the dictionary
    public TileLogic GetTileLogicFromDirection(Direction tileNeighborDirection)
    {
        TileLogic otherTileLogic;
        if (neighbors.TryGetValue(tileNeighborDirection, out otherTileLogic))
        {
            return otherTileLogic;
        }
        return null;
    }

    //search for the key that connects to the value of tileLogic in the neighbors dictionary
    public Direction GetDirectionFromTileLogic(TileLogic tileLogic)
    {
        foreach (KeyValuePair<Direction, TileLogic> entry in neighbors)
        {
            if (entry.Value == tileLogic)
            {
                return entry.Key;
            }
        }
        return Direction.Null;
    }

    //Create information to display on the hover over
    public string GetToolTip()
    {
        string Tips = "";

        //populate the missing action points, and occupying data sentence
        if (tileOccupier != null)
        {
            if(tileOccupier.GetType() == typeof(UnitLogic)){
                UnitLogic unit = (UnitLogic)tileOccupier;

                Tips += (unit.playerLogic.playerSOAsset.name + "'s germ. It has: \n");

                bool hasWeapon = false; 
                foreach(PortLogic portLogic in unit.portLogics)
                {
                    if (portLogic.weaponLogic != null)
                    {
                        hasWeapon = true;
                        Tips += "A " + portLogic.weaponLogic.weaponSOAsset.name + "\n";
                    }
                }

                if (!hasWeapon)
                {
                    Tips += "Nothing";
                }
            }
            else if (tileOccupier.GetType() == typeof(ProjectileLogic))
            {
                ProjectileLogic projectileLogic = (ProjectileLogic)tileOccupier;

                Tips += (projectileLogic.playerLogic.playerSOAsset.name + "'s projectile");

                Tips += ("It does " + projectileLogic.projectileSOAsset.damage + " damage." + "\n");
            }
        }

        if(itemLogic != null)
        {
            Tips += "The tile has a " + itemLogic.weaponSOAsset.name;
        }

        return Tips;
    }
}
