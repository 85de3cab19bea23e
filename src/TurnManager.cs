using Assets.Scripts.Logic;
using Assets.Scripts.Visual.VisualCommand;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TurnManager : MonoBehaviour
{

    //Static variables, used in multiple scenes
    //Used in most non-instantiated
    public static TurnManager instance;
    PlayerLogic whoseTurn;

    float turnNumber;
    List<string> teams = new List<string>();

    int timesShrunk;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        turnNumber = 1;
        timesShrunk = 0;
        OnGameStart();
    }

    void Update()
    {
        TestTurns();
    }

    public PlayerLogic GetWhoseTurn()
    {
        return whoseTurn;
    }
    public void SetWhoseTurn(PlayerLogic player)
    {
        whoseTurn = player;

        //tell player object it is its turn
        //The player object will then tell all its child units it is their turn
        player.turnMaker.OnTurnStart();
    }

    public void OnGameStart()
    {
        int numberOfTeams = GlobalSettings.instance.playerSOAssets.Length;

        //create the temporary references to all objects needed in this game
        List<int> playerIds = new List<int>();
        for(int i = 0; i < numberOfTeams; i++)
        {
           PlayerLogic playerLogic = new PlayerLogic(GlobalSettings.instance.playerSOAssets[i]);
            playerIds.Add(playerLogic.uniqueID);
            teams.Add(playerLogic.playerSOAsset.name);
        }
        //choose a player to begin the game on

        int startingIndex = UnityEngine.Random.Range(0, numberOfTeams);

        PlayerLogic firstAlive;
        if (!PlayerLogic.playerLogicsByID.TryGetValue(playerIds[startingIndex], out firstAlive))
        {
            Debug.LogError("No player found with id " + startingIndex);
            return;
        }

        //store a reference to the other players
        for (int i = 0; i < numberOfTeams; i++)
        {
            if(startingIndex != i)
            {
                PlayerLogic playerLogicLookAhead;

                if (!PlayerLogic.playerLogicsByID.TryGetValue(playerIds[i], out playerLogicLookAhead))
                {
                    Debug.LogError("No player found with id " + startingIndex);
                    return;
                }

                firstAlive.otherPlayer = playerLogicLookAhead;
                playerLogicLookAhead.otherPlayer = firstAlive;
            }
        }

        GlobalSettings.instance.tableLogic = new TableLogic();
        GlobalSettings.instance.tableLogic.TableSetup(PlayerLogic.playerLogicsByID);


        //disable the ability to move any pieces if we are AI controlled. Only needed for faster game debugging, it works in fullspeed playing mode (vs AI mode)
        if (firstAlive.turnMaker.GetType().Equals(typeof(PlayerTurnMaker)))
        {
            firstAlive.SetIsMyPlayer(true);
        }

        if (firstAlive.otherPlayer.turnMaker.GetType().Equals(typeof(PlayerTurnMaker)))
        {
            firstAlive.otherPlayer.SetIsMyPlayer(true);
        }


        SetWhoseTurn(firstAlive);

        GameObject.Find("Main Camera").GetComponent<CameraControl>().CenterAndZoomToTable();

    }

    public void EndTurn()
    {
        turnNumber += (1f / teams.Count);

        whoseTurn.OnTurnEnd();

        //disable the ability to move any pieces if we are AI controlled. Only needed for faster game debugging, it works in fullspeed playing mode (vs AI mode)
        if (whoseTurn.turnMaker.GetType().Equals(typeof(PlayerTurnMaker)))
        {
            whoseTurn.SetIsMyPlayer(false);
        }

        if (whoseTurn.otherPlayer.turnMaker.GetType().Equals(typeof(PlayerTurnMaker)))
        {
            whoseTurn.otherPlayer.SetIsMyPlayer(true);
        }

        SetWhoseTurn(whoseTurn.otherPlayer);


        Debug.Log(turnNumber);
        if (turnNumber < 8)
        {
            if (turnNumber >= GlobalSettings.instance.NumberOfTurnsBeforeShrinking)
            {

                int shrinkageCount = ((int)turnNumber - GlobalSettings.instance.NumberOfTurnsBeforeShrinking) / GlobalSettings.instance.NumberOfTurnsBetweenShrinking;
                if (((int)turnNumber - GlobalSettings.instance.NumberOfTurnsBeforeShrinking) % GlobalSettings.instance.NumberOfTurnsBetweenShrinking == 0)
                {
                    GlobalSettings.instance.tableLogic.AddDeathRing(shrinkageCount);
                }
                if (turnNumber < 7)
                {
                    GlobalSettings.instance.tableLogic.AddWarningRing(shrinkageCount + 1);
                }
            }
            if (turnNumber + 1 == GlobalSettings.instance.NumberOfTurnsBeforeShrinking)
            {
                GlobalSettings.instance.tableLogic.AddWarningRing(0);
            }
            
        }
    }

    void TestTurns()
    {
        if (Input.GetKeyDown(KeyCode.Space) && GlobalSettings.instance.CanControlThisPlayer(whoseTurn))
        {
            EndTurn();
        }
    }

    public int GetTurnNumber()
    {
        return Mathf.FloorToInt(turnNumber);
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(1.3f);

        if (teams.Count == 1)
        {
            MessageManager.Instance.ShowMessage(teams[0] + " Wins!");
        }

        if (teams.Count <= 0)
        {
            MessageManager.Instance.ShowMessage("Tie Game!");
        }
    }

    public void RemoveTeam(string teamName)
    {
        teams.Remove(teamName);
        StartCoroutine(GameOver());
    }


}
