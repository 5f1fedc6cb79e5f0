using Akka.Actor;

// These messages are named by their callers in the contracts' namespaces. They are kept here, next
// to the actors that handle them, until they are moved into 092_QuaneroShareableContracts (the
// namespaces stay the same, so no caller changes).
namespace Quanero.Shareable.Contracts.Messages
{
    /// <summary>Asks the stop helper to stop ActorToStop; answered with ResponseStopActor once it has terminated.</summary>
    public record RequestStopActor(IActorRef ActorToStop);

    /// <summary>Reply to RequestStopActor. Error stays null when the actor stopped.</summary>
    public record ResponseStopActor(string? Error);

    /// <summary>Hands the buffered messages of a debounce actor on at once.</summary>
    public record FlushMessages;

    /// <summary>Drops the buffered messages of a debounce actor and cancels its timer.</summary>
    public record ResetDebounce;

    /// <summary>Scheduled by a cool-down queue actor to end its cool-down window.</summary>
    public sealed record CoolDownWindowElapsed
    {
        public static readonly CoolDownWindowElapsed Instance = new();
    }
}

namespace Quanero.Shareable.Contracts.Messages.ExternalProcess
{
    /// <summary>Registers a process with the external process supervisor; answered with RegisterManagedProcessResponse.</summary>
    public record RegisterManagedProcess(ManagedProcessConfig Config);

    /// <summary>Stops and removes a registered process; answered with UnregisterManagedProcessResponse.</summary>
    public record UnregisterManagedProcess(string ServiceId);
}
