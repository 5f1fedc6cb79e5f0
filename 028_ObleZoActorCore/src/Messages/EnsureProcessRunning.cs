/*
 * Message that starts WorkerActor's recurring 15-second check of the process at ProcessPath.
 */
namespace ObleZo.Actor.Core.Messages;

public class EnsureProcessRunning
{
    public string ProcessPath { get; }

    public EnsureProcessRunning(string processPath)
    {
        ProcessPath = processPath;
    }
}
