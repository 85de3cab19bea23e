using Assets.Scripts.Visual.VisualCommand;
using UnityEngine;

/************************************************************************
 * Used to create turn logic for an AI/player
 ************************************************************************/
public class AITurnMaker : TurnMaker
{

    CoroutineHandler coroutineHandler;
    public AITurnMaker(PlayerLogic playerLogic)
    {
        this.playerLogic = playerLogic;
        coroutineHandler = GlobalSettings.instance.coroutineHandler;
    }

    public override void OnTurnStart()
    {
        base.OnTurnStart();
        new DelayCommand(1.5f).AddToQueue();
        coroutineHandler.StartAICoroutine(playerLogic);
    }
}

public class PlayerTurnMaker : TurnMaker
{

    public PlayerTurnMaker(PlayerLogic playerLogic)
    {
        this.playerLogic = playerLogic;
    }

    public override void OnTurnStart()
    {
        base.OnTurnStart();
    }
}

//in case you want another TurnMaker type
public class TurnMaker
{
    protected PlayerLogic playerLogic;

    public virtual void OnTurnStart()
    {
        Debug.Log(playerLogic.uniqueID + "'s Turn!");

        //this alerts all units owned by the player to do their on turn start
        playerLogic.OnTurnStart();
    }
}
