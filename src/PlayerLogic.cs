using System.Collections.Generic;
using Assets.Scripts.Logic;

/// <summary>
/// The PlayerLogic class stores properties of players
/// </summary>
public class PlayerLogic
{
    public PlayerSOAsset playerSOAsset;
    public int uniqueID;
    public TurnMaker turnMaker;
    public PlayerLogic otherPlayer;
    private UnitLogic selectedUnitLogic;
    private bool isMyPlayer;
    /// <summary>
    /// A static dictionary containing all of the player logics in the game
    /// </summary>
    public static Dictionary<int, PlayerLogic> playerLogicsByID = new Dictionary<int, PlayerLogic>();
    
    public delegate void VoidWithNoArguments();
    public event VoidWithNoArguments EndTurnEvent;
    public event VoidWithNoArguments StartTurnEvent;

    // Cache Visuals
    public List<ProjectileLogic> projectileLogics = new List<ProjectileLogic>();

    // Cached
    private List<UnitLogic> playerUnits = new List<UnitLogic>();
    
    /*
     * A class for player logic
     */
    public PlayerLogic(PlayerSOAsset playerSOAsset)
    {
        this.playerSOAsset = playerSOAsset;
          uniqueID = IDFactory.GetUniqueID();
          playerLogicsByID.Add(uniqueID, this);
          playerSOAsset.Awake();
          
          if (playerSOAsset.turnMaker == TurnMakerTypes.AI)
          {
              turnMaker = new AITurnMaker(this);
          }
          else if (playerSOAsset.turnMaker == TurnMakerTypes.Player)
          {
              turnMaker = new PlayerTurnMaker(this);
          }
    }

    public void OnTurnStart()
    {
        new ShowMessageCommand(playerSOAsset.name + "'s Turn", 1.5f).AddToQueue();
        MessageManager.Instance.ShowCurrentPlayer(playerSOAsset.name);

        ResetUnitActionPoints();
        new StartATurnCommand(this).AddToQueue();

        if (StartTurnEvent != null)
        {
            StartTurnEvent();
        }
    }

    public void OnTurnEnd()
    {
        DeselectUnitLogic(true);

        if (EndTurnEvent != null)
        {
            EndTurnEvent();
        }
    }

    public void CreateUnitLogic(TileLogic tileLogic)
    {
        GlobalSettings.instance.tableLogic.CreateUnitLogic(this, tileLogic, GlobalSettings.instance.unitSOAsset);
    }

    public void MoveUnitLogic(TileLogic tileLogic)
    {
        if (selectedUnitLogic != null)
        {
            GlobalSettings.instance.tableLogic.MoveUnitLogicToTileLogic(selectedUnitLogic, tileLogic, true);
        }
    }

    public void RotateUnitLogic(bool clockwise)
    {
        if (selectedUnitLogic != null && GlobalSettings.instance.CanControlThisPlayer(this))
        {
            GlobalSettings.instance.tableLogic.RotateUnitLogic(selectedUnitLogic, clockwise);
        }
    }

    /// <summary>
    /// selects the specified unit visually and changes the selected unit's logic
    /// </summary>
    /// <param name="unitLogic"></param>
    public void SelectUnitLogic(UnitLogic unitLogic)
    {
        if (unitLogic == null)
        {
            UnityEngine.Debug.Log("Cannot select null Unit");
            return;
        }
        
        if (selectedUnitLogic != null)
        {
            // deselect previously selected unit if one exists
            DeselectUnitLogic(true);
        }
        selectedUnitLogic = unitLogic;
        new SelectUnitCommand(unitLogic).AddToQueue();
    }

    /// <summary>
    /// deselects the selected unit visually and changes the selected unit's logic to null
    /// </summary>
    /// <param name="visual">determines if we want to deselect visually or just logically since sometimes
    /// we change our mind</param>
    public void DeselectUnitLogic(bool visual)
    {
        if (visual)
        {
            new DeselectUnitCommand(selectedUnitLogic).AddToQueue();
        }

        tryClearMoveRange();
        selectedUnitLogic = null;
    }

    /// <summary>
    /// Returns the currently selected unit of this player's logic
    /// </summary>
    /// <returns></returns>
    public UnitLogic GetSelectedUnit()
    {
        return selectedUnitLogic;
    }
    
    /// <summary>
    /// Returns whether or not this player is the one this player I'm playing on.
    /// </summary>
    /// <returns></returns>
    public bool GetIsMyPlayer()
    {
        return isMyPlayer;
    }

    /// <summary>
    /// Sets whether or not this player instance is the player that I am playing on.
    /// </summary>
    /// <param name="value"></param>
    public void SetIsMyPlayer(bool value)
    {
        isMyPlayer = value;
    }

    private void ResetUnitActionPoints()
    {
        foreach (KeyValuePair<int, UnitLogic> unitLogic in UnitLogic.unitLogicsByID)
        {
            if (unitLogic.Value.playerLogic == this)
            {
                unitLogic.Value.remainingActionPoints = unitLogic.Value.unitSOAsset.actionPoints;
            }
        }
    }

    public void tryShowMoveRange()
    {
        if (selectedUnitLogic != null)
        {
            UnityEngine.Debug.Log("Showing Visual Move Range");
            new ShowMoveRangeCommand(selectedUnitLogic).AddToQueue();
        }
        UnityEngine.Debug.Log("tryShowMoveRange has been called");

    }
    
    public void tryClearMoveRange()
    {
        if (selectedUnitLogic != null)
        {
            UnityEngine.Debug.Log("Clearing Visual Move Range");
            new ClearMoveRangeCommand(selectedUnitLogic).AddToQueue();
        }
        UnityEngine.Debug.Log("tryClearMoveRange has been called");
    }

    /// <summary>
    /// Add a single unit to player's team
    /// </summary>
    /// <param name="unitToAdd">add unit to the Plaesr Team</param>
    public void AddUnitToTeam(UnitLogic unitToAdd)
    {
        playerUnits.Add(unitToAdd);
    }

    /// <summary>
    /// Remove a single unit from a player's team
    /// </summary>
    /// <param name="unitToRemove">Unit that we want to remove from the player's team</param>
    public void RemoveUnitFromTeam(UnitLogic unitToRemove)
    {
        playerUnits.Remove(unitToRemove);
    }

    /// <summary>
    /// Return True if current player is eliminated, return False if still has some units 
    /// </summary>
    /// <returns></returns>
    public bool TeamIsEmpty()
    {
        if (playerUnits != null && playerUnits.Count > 0)
        {
            return false;
        }
        else if (playerUnits != null && playerUnits.Count == 0)
        {
            return true;
        }
        return true;
    }
}
