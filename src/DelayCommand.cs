/*
 * Holds off signalling completion for a set number of seconds using an otherwise empty DOTween
 * sequence.
 */
using DG.Tweening;

public class DelayCommand: Command
{
    float delay;

    public DelayCommand(float timeToWait)
    {
        delay = timeToWait;
    }

    public override void StartCommandExecution()
    {
        Sequence delaySequence = DOTween.Sequence();
        // The sequence holds only this interval, so completion fires after delay seconds;
        // CommandExecutionComplete is called from there instead of through
        // base.StartCommandExecution.
        delaySequence.PrependInterval(delay);
        delaySequence.OnComplete(CommandExecutionComplete);
    }
}
