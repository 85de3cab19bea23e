using System.Collections.Generic;

/// <summary>
/// Used for game animations
///
/// A visual command. Commands are queued and run one at a time, in the order added; a command is
/// done when it calls base.StartCommandExecution(), or later through CommandExecutionComplete().
/// </summary>
public class Command
{
    public static Queue<Command> CommandQueue = new Queue<Command>();
    public static bool playingQueue = false;

    public void AddToQueue()
    {
        CommandQueue.Enqueue(this);
        // One added while none runs starts at once.
        if (!playingQueue)
        {
            PlayFirstCommandFromQueue();
        }
    }

    public virtual void StartCommandExecution()
    {
        CommandExecutionComplete();
    }

    public static void CommandExecutionComplete()
    {
        if (CommandQueue.Count > 0)
        {
            PlayFirstCommandFromQueue();
        }
        else
        {
            playingQueue = false;
        }
    }

    private static void PlayFirstCommandFromQueue()
    {
        playingQueue = true;
        CommandQueue.Dequeue().StartCommandExecution();
    }
}
