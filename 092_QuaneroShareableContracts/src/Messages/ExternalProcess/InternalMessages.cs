using Akka.Actor;

namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Container for all internal messages used by ExternalProcessActor.
/// These messages handle internal state transitions, restart logic, health monitoring,
/// and process lifecycle events within the actor hierarchy.
/// </summary>
public static class InternalMessages
{
    /// <summary>
    /// Commands the actor to transition to the Starting state and re-attempt process initialization.
    /// </summary>
    public record TriggerRestart;

    /// <summary>
    /// Commands completion of the cool-off waiting period, signaling readiness to resume restart operations.
    /// </summary>
    public record CoolOffCompleted;

    /// <summary>
    /// Notifies that the external process has terminated with the specified exit code.
    /// </summary>
    /// <param name="ExitCode">Exit code returned by the process, or null if unavailable</param>
    public record ProcessExited(int? ExitCode);
    
    /// <summary>
    /// Sender changes with every message an actor receives, so the requester is carried along for
    /// the eventual reply.
    /// </summary>
    public record ShutdownRequest(IActorRef OriginalSender);
    /// <summary>
    /// Pairs the finished service with the requester captured in ShutdownRequest.
    /// </summary>
    public record ShutdownComplete(string ServiceId, IActorRef OriginalSender);
}
