/*
 * Forwards a text and a display duration to MessageManager.ShowMessage.
 */
using UnityEngine;

public class ShowMessageCommand : Command
{


    string message;
    float duration;

    public ShowMessageCommand(string message,float duration)
    {
        this.message = message;
        this.duration = duration;
    }
    public override void StartCommandExecution()
    {
        // base.StartCommandExecution is not called here.
        VisualShowMessage();
    }

    private void VisualShowMessage()
    {
        MessageManager.Instance.ShowMessage(message, duration);
    }

}
