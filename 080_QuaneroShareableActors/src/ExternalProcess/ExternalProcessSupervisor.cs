/*
 * Routes process commands by serviceId to one ManagedProcessActor child per registered service,
 * with the dictionary as the only registry. Registration validates the config, rejects duplicates,
 * then creates the child. Unregistration takes two steps: the child gets a ShutdownRequest
 * carrying the requester, and the entry is removed and the requester answered only when the child
 * sends back ShutdownComplete. Unknown serviceIds get an immediate failure reply from this actor.
 * Children's status changes and output lines come through here to the PubSubActor child, which
 * also receives the subscribe and unsubscribe requests.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages.ExternalProcess;
using static Quanero.Shareable.Contracts.Messages.ExternalProcess.InternalMessages;
using Quanero.Shareable.Contracts.Messages;
using Quanero.Shareable.Core.Actors.Attributes;

namespace Quanero.Shareable.Actors.ExternalProcess;

/// <summary>
/// Supervisor actor for managing external processes.
/// Handles registration/unregistration of processes and delegates operations to child ManagedProcessActors.
/// </summary>
[DependencyInjectionActor(ActorPropName.ExternalProcessSupervisor)]
public class ExternalProcessSupervisor : QuaneroSupervisorReceiveActor
{
    /// <summary>
    /// Kept for building each child's Props together with that service's config.
    /// </summary>
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly IActorRef _pubSubActor;
    
    // Maps serviceId → ManagedProcessActor ref for O(1) command routing
    private readonly Dictionary<string, IActorRef> _managedProcesses;

    public ExternalProcessSupervisor(IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        _managedProcesses = new Dictionary<string, IActorRef>();
        // Subscribers register with this supervisor; status changes and output lines of the
        // children are published to them through this child.
        _pubSubActor = CreateActor(Context, actionActorWrapper.CreateProps<PubSubActor>(Context.System), nameof(PubSubActor));

        Receive<RegisterManagedProcess>(OnRegisterManagedProcess);
        Receive<UnregisterManagedProcess>(OnUnregisterManagedProcess);
        Receive<ShutdownComplete>(OnShutdownComplete);
        Receive<StartProcess>(OnStartProcess);
        Receive<StopProcess>(OnStopProcess);
        Receive<GetProcessStatus>(OnGetProcessStatus);
        Receive<ProcessStatusChanged>(OnProcessStatusChanged);
        // Output lines are sent with Tell, so PubSubActor sees this supervisor as sender.
        // Subscribe and unsubscribe use Forward, so PubSubActor sees the real subscriber as
        // Sender.
        Receive<ProcessOutputDataReceived>(msg => _pubSubActor.Tell(msg));
        Receive<SubscribeMessage>(msg => _pubSubActor.Forward(msg));
        Receive<UnSubscribeMessage>(msg => _pubSubActor.Forward(msg));
    }

    private void OnRegisterManagedProcess(RegisterManagedProcess msg)
    {
        var config = msg.Config;
        var serviceId = config.ServiceId;
        
        Logger.Info("Registering managed process: {0}", serviceId);
        
        // Validate configuration
        if (string.IsNullOrWhiteSpace(config.ExecutablePath) || string.IsNullOrEmpty(config.ServiceId))
        {
            // A whitespace-only ServiceId passes, because only emptiness is tested for it, while
            // ExecutablePath must contain non-whitespace.
            Sender.Tell(new RegisterManagedProcessResponse(
                serviceId, false, "ExecutablePath or serviceId cannot be empty"));
            return;
        }
        
        // Must come before CreateActor, because Akka rejects a second child with the same name
        // under one parent.
        if (_managedProcesses.ContainsKey(serviceId))
        {
            Logger.Warning("Service already registered: {0}", serviceId);
            Sender.Tell(new RegisterManagedProcessResponse(
                serviceId, false, $"Service '{serviceId}' is already registered"));
            return;
        }

        var createProps = _actionActorWrapper.CreateProps<ManagedProcessActor>(Context.System, config);

        // The child name is built from the serviceId, e.g. "db" gives "managed-db", so the
        // serviceId must consist of characters allowed in actor names.
        var actorRef = CreateActor(
            Context,
            createProps,
            $"managed-{serviceId}",
            false);

        // The entry is added only after the child exists. It is removed in OnShutdownComplete or
        // in HandleNonCriticalActorTermination.
        _managedProcesses[serviceId] = actorRef;

        Logger.Info("Successfully registered managed process: {0}", serviceId);
        Sender.Tell(new RegisterManagedProcessResponse(serviceId, true));
    }

    private void OnUnregisterManagedProcess(UnregisterManagedProcess msg)
    {
        var serviceId = msg.ServiceId;
        
        Logger.Info("Unregistering managed process: {0}", serviceId);

        // The entry is not removed here, so commands arriving before ShutdownComplete still reach
        // the stopping child. The current Sender is packed into the request because by the time
        // ShutdownComplete arrives, Sender will be the child.
        if (!_managedProcesses.TryGetValue(serviceId, out var actorRef))
        {
            Logger.Warning("Service not registered: {0}", serviceId);
            Sender.Tell(new UnregisterManagedProcessResponse(
                serviceId, false, $"Service '{serviceId}' is not registered"));
            return;
        }

        // Send shutdown request to the actor
        actorRef.Tell(new ShutdownRequest(Sender));
    }

    /// <summary>
    /// Replies to the requester carried in the message, not to Sender, which is the child. Remove
    /// on a missing key does nothing.
    /// </summary>
    private void OnShutdownComplete(ShutdownComplete msg)
    {
        var serviceId = msg.ServiceId;
        
        Logger.Info("Shutdown complete for service: {0}", serviceId);
        
        // Remove from tracking
        _managedProcesses.Remove(serviceId);
        
        // Notify original sender
        msg.OriginalSender.Tell(new UnregisterManagedProcessResponse(serviceId, true));
    }

    private void OnStartProcess(StartProcess msg)
    {
        var serviceId = msg.ServiceId;
        
        // Start, stop and status requests are forwarded unchanged, so the child replies directly
        // to the original asker. This actor only answers itself for unknown ids.
        if (!_managedProcesses.TryGetValue(serviceId, out var actorRef))
        {
            Logger.Warning("Cannot start unregistered service: {0}", serviceId);
            Sender.Tell(new StartProcessResponse(
                serviceId, false, ProcessStatus.Uninitialized,
                $"Service '{serviceId}' is not registered"));
            return;
        }

        // Forward to the managed process actor
        actorRef.Forward(msg);
    }

    private void OnStopProcess(StopProcess msg)
    {
        var serviceId = msg.ServiceId;
        
        if (!_managedProcesses.TryGetValue(serviceId, out var actorRef))
        {
            Logger.Warning("Cannot stop unregistered service: {0}", serviceId);
            Sender.Tell(new StopProcessResponse(
                serviceId, false,
                $"Service '{serviceId}' is not registered"));
            return;
        }

        // Forward to the managed process actor
        actorRef.Forward(msg);
    }

    private void OnGetProcessStatus(GetProcessStatus msg)
    {
        var serviceId = msg.ServiceId;
        
        if (!_managedProcesses.TryGetValue(serviceId, out var actorRef))
        {
            Logger.Warning("Cannot get status of unregistered service: {0}", serviceId);
            // Unknown services are reported as Uninitialized with empty fields and the reason in
            // LastError, so callers always get a status object.
            Sender.Tell(new GetProcessStatusResponse(
                new ProcessStatusInfo(
                    serviceId,
                    ProcessStatus.Uninitialized,
                    ProcessId: null,
                    RestartCount: 0,
                    LastStartTime: null,
                    LastStatusChange: null,
                    NextRestartIn: null,
                    LastError: $"Service '{serviceId}' is not registered")));
            return;
        }

        // Forward to the managed process actor
        actorRef.Forward(msg);
    }

    /// <summary>
    /// Each child's status change is relayed to PubSubActor with Tell, so subscribers see this
    /// supervisor as the sender.
    /// </summary>
    private void OnProcessStatusChanged(ProcessStatusChanged msg)
    {
        
        Logger.Debug("Status changed for {0}: {1} -> {2}", 
            msg.ServiceId, msg.OldStatus, msg.NewStatus);
        _pubSubActor.Tell(msg);
    }

    /// <summary>
    /// The dictionary is keyed by serviceId, so finding the dead child needs a linear scan over the
    /// values. When nothing matches, FirstOrDefault yields a default pair whose Key is null, which
    /// the check below catches. In that case nothing is logged or published.
    /// </summary>
    protected override void HandleNonCriticalActorTermination(IActorRef actorRef)
    {
        // Find which service this actor was managing
        var serviceId = _managedProcesses
            .FirstOrDefault(kvp => kvp.Value.Equals(actorRef))
            .Key;

        if (serviceId is null)
        {
            return;
        }

        Logger.Warning("ManagedProcessActor terminated unexpectedly: {0}", serviceId);
        
        // Remove from tracking
        _managedProcesses.Remove(serviceId);
        
        // Publish failure event
        _pubSubActor.Tell(new ProcessStatusChanged(
            serviceId,
            ProcessStatus.Uninitialized, // Previous status unknown
            ProcessStatus.Failed,
            new ProcessStatusInfo(
                serviceId,
                ProcessStatus.Failed,
                ProcessId: null,
                RestartCount: 0,
                LastStartTime: null,
                LastStatusChange: DateTime.UtcNow,
                NextRestartIn: null,
                LastError: "Actor terminated unexpectedly")));
        
        // The entry is removed and the event published before the base handling runs.
        base.HandleNonCriticalActorTermination(actorRef);
    }
}
