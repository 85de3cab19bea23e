/*
 * Labels the end-turn button every frame with the turn number and lets a human player end their
 * own turn.
 */
using TMPro;
using UnityEngine;

public class EndTurnButtonBehavior : MonoBehaviour
{
    public static string END_TURN_TEXT = "End Turn";
    public static string WAIT_UNTIL_TURN_TEXT = "OTHER PLAYER'S TURN";

    public TextMeshProUGUI text;

    public TurnManager turnManager;

    void Start()
    {}

    // Update is called once per frame
    void Update()
    {
        // On turn 3 this reads "(T3) End Turn", or "(T3) OTHER PLAYER'S TURN" while an AI is
        // moving.
        string turnPrefix = "(T" + turnManager.GetTurnNumber() + ") ";
        if (turnManager.GetWhoseTurn().playerSOAsset.turnMaker == TurnMakerTypes.AI)
        {
            text.text = turnPrefix + WAIT_UNTIL_TURN_TEXT;
            return;
        }

        text.text = turnPrefix + END_TURN_TEXT;
    }

    public void EndTurn()
    {
        Audio.instance.UIButtonSoundPlay();
        // The click sound plays even when the click is ignored because it is an AI's turn.
        if (turnManager.GetWhoseTurn().playerSOAsset.turnMaker == TurnMakerTypes.Player)
        {
            turnManager.EndTurn();
        }
    }
}
