/*
 * Runs an AI player's turn as a Unity coroutine. StartAICoroutine stores the player and starts
 * MakeAITurn, which makes random moves. Each move picks a random unit of that player with action
 * points left and a random unoccupied tile, then selects and moves through the player's logic.
 * Once no move is made, it queues a delay and calls TurnManager.EndTurn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//this class is a workaround since a normal C# class cannot produce and call a coroutine
//this is on a persistent game object 
//ai logic calls on this specan class for a coroutine
public class CoroutineHandler : MonoBehaviour
{
    private PlayerLogic playerLogic;
    
    private List<UnitLogic> unitLogics;
    private int totalMoves;

    void Start()
    {

    }

    void Update()
    {
    }

    public void StartAICoroutine(PlayerLogic playerLogic)
    {
        this.playerLogic = playerLogic;
        StartCoroutine(MakeAITurn());
    }

    IEnumerator MakeAITurn()
    {
        unitLogics = GetAllUnitLogics();
        // A budget of one means at most one move per turn, so the loop waits 6 seconds once before
        // ending the turn.
        totalMoves = 1;
        while (MakeOneAIMove())
        {
            yield return new WaitForSeconds(6f);
        }
        InsertDelay(1.5f);
        TurnManager.instance.EndTurn();
    }

    bool MakeOneAIMove()
    {
        return MoveUnit();
    }

    bool MoveUnit()
    {
        // Returns false when the budget is spent, when no unit has AP left or when every tile is
        // occupied; any of these ends the turn.
        if (totalMoves > 0)
        {
            totalMoves--;
            UnitLogic chosenUnitLogic = ChooseAUnitLogicWithAvailableAP();
            if (chosenUnitLogic != null)
            {
                TileLogic chosenTileLogic = ChooseTileLogic();
                if (chosenTileLogic != null)
                {
                    // The unit is selected before the move call, which is given only the tile.
                    playerLogic.SelectUnitLogic(chosenUnitLogic);
                    playerLogic.MoveUnitLogic(chosenTileLogic);
                    InsertDelay(1.5f);
                    return true;
                }
            }
        }
        return false;
    }

    private List<UnitLogic> GetAllUnitLogics()
    {
        List<UnitLogic> unitLogicsWithAP = new List<UnitLogic>();
        foreach(KeyValuePair<int, UnitLogic> pair in UnitLogic.unitLogicsByID)
        {
            if(pair.Value.playerLogic == playerLogic && pair.Value.remainingActionPoints > 0)
            {
                unitLogicsWithAP.Add(pair.Value);
            }
        }
        return unitLogicsWithAP; 
    }
    private UnitLogic ChooseAUnitLogicWithAvailableAP()
    {
        List<UnitLogic> unitLogicsWithAP = new List<UnitLogic>();
        foreach (KeyValuePair<int, UnitLogic> pair in UnitLogic.unitLogicsByID)
        {
            if (pair.Value.playerLogic == playerLogic && pair.Value.remainingActionPoints > 0)
            {
                unitLogicsWithAP.Add(pair.Value);
            }
        }
        if (unitLogicsWithAP.Count <= 0)
        {
            return null;
        }
        // Random.Range with int bounds excludes the upper bound, so the index always falls inside
        // the list.
        return unitLogicsWithAP[Random.Range(0, unitLogicsWithAP.Count)];
    }

    private TileLogic ChooseTileLogic()
    {
        List<TileLogic> notOccupiedTiles = new List<TileLogic>();
        // Any unoccupied tile on the table can be picked; distance from the unit is not checked
        // here.
        foreach (KeyValuePair<int, TileLogic> pair in TileLogic.tileLogicsByID)
        {
            if (!pair.Value.IsOccupied())
            {
                notOccupiedTiles.Add(pair.Value);
            }
        }
        if(notOccupiedTiles.Count <= 0)
        {
            return null;
        }
        return notOccupiedTiles[Random.Range(0, notOccupiedTiles.Count)];
    }

    private void InsertDelay(float delay)
    {
        // The delay is queued as a command, so it does not pause this coroutine.
        new DelayCommand(delay).AddToQueue();
    }
}
