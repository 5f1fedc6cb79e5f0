/*
 * Message naming the executable path that WorkerActor looks up and then schedules to check again.
 */
namespace ObleZo.Actor.Core.Messages;

public class CheckProcessRunning
{   
    public string ProcessPath { get; }

    public CheckProcessRunning(string processPath)
    {
        ProcessPath = processPath;
    }
}
