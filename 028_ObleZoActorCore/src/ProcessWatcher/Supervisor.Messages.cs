using Akka.Actor;
using ObleZo.Actor.Core.Messages;

namespace ObleZo.Actor.Core.ProcessWatcher;

public partial class Supervisor
{
    /// <summary>
    /// Requests to keep a process running go to the watcher worker.
    /// </summary>
    private void HandleMessages()
    {
        Receive<EnsureProcessRunning>(message => _workerActor.Forward(message));
    }
}
