/*
 * Drives three on-screen messages: a timed one that hides itself, a permanent one that stays
 * shown, and a current-player label. Instance is set in Awake so other code can reach this
 * component.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class MessageManager : MonoBehaviour
{
    [Header("Temporary Text")]
    public TextMeshProUGUI messageText;
    public GameObject messageCanvas;
    [Header("Permanent Text")]
    public TextMeshProUGUI permMessageText;
    public GameObject permMessageCanvas;
    [Header("Current Player Text")]
    public TextMeshProUGUI playerMessageText;
    public GameObject playerMessageCanvas;
    public static MessageManager Instance;

    void Awake()
    {
        Instance = this;
        messageCanvas.SetActive(false);
    }

    public void ShowMessage(string Message, float Duration)
    {
        // When the wait ends, the coroutine calls Command.CommandExecutionComplete, so a queued
        // command can wait on a timed message.
        StartCoroutine(ShowMessageCoroutine(Message, Duration));
    }

    public void ShowMessage(string Message)
    {
        permMessageText.text = Message;
        permMessageCanvas.SetActive(true);
    }

    public void ShowCurrentPlayer(string PlayerName)
    {
        playerMessageText.text = "PLAYER: " + PlayerName;
    }

    private IEnumerator ShowMessageCoroutine(string Message, float Duration)
    {
        messageText.text = Message;
        messageCanvas.SetActive(true);
        yield return new WaitForSeconds(Duration);
        // When timed messages overlap, the earlier one hides the canvas as soon as its own timer
        // ends, even while a later message is still meant to show.
        messageCanvas.SetActive(false);
        Command.CommandExecutionComplete();
    }
}
