/*
 * Routes helper-service bridge requests to four child actors, but only after an init message has
 * arrived. The constructor resolves the ZeroMQ client from the actor system's dependency resolver
 * and builds the children: a worker that holds that client, a sync actor that gets the ZeroMQ
 * supervisor, the worker and the message factory, and activation and installed-fonts actors made
 * through the action actor wrapper. The actor starts in NotInitialized, which stashes every
 * message except InitHelperServiceBridgeSupervisorMessage. Init switches it to Initialized,
 * replays the stash and replies with success. From then on data, document-id and last-error
 * requests go to the sync actor, activation-family requests go to the activation actor, and font
 * listing goes to the fonts actor.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Factories;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.HelperServiceBridge.Actors;

/// <summary>
/// Supervisor actor for HelperService Bridge operations.
/// </summary>
public partial class HelperServiceBridgeSupervisorActor : PubSubActor, IWithUnboundedStash
{
  /// <summary>
  /// Receives all six data requests; it also holds the worker reference.
  /// </summary>
  private readonly IActorRef _helperServiceBridgeSyncActor;
  private readonly IActorRef _helperServiceBridgeWorker;
  private readonly IActorRef _activationDeactivationActor;
  private readonly IActorRef _installedFontsActor;
  private readonly IActorRef _zeroMqSupervisor;
  /// <summary>
  /// Resolved from the actor system's dependency resolver rather than passed in; the same instance
  /// is captured in the worker's Props.
  /// </summary>
  private readonly IZeroMqClient _zeroMqClient;

  /// <summary>
  /// Akka assigns this for IWithUnboundedStash actors; the null-conditional calls below do nothing
  /// if it is unset.
  /// </summary>
  public IStash? Stash { get; set; }

  public HelperServiceBridgeSupervisorActor(IActorRef zeroMqSupervisor, IActorMessageFactory messageFactory,
      IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
  {
    // Checked before syncProps reads it, so a null supervisor fails construction here.
    _zeroMqSupervisor = zeroMqSupervisor ?? throw new ArgumentNullException(nameof(zeroMqSupervisor));
    _zeroMqClient = DependencyResolver.For(Context.System).Resolver.GetService<IZeroMqClient>();

    // Create worker actor - embedded as child
    var workerProps = Props.Create(() => new HelperServiceBridgeWorker(_zeroMqClient));
    // Created before the sync actor because Props.Create evaluates _helperServiceBridgeWorker as a
    // constructor argument; creating the worker later would pass null.
    _helperServiceBridgeWorker =
        CreateActor(Context, workerProps, $"helperServiceBridge-zeromq-worker", false);

    // Create sync actor with worker reference
    var syncProps = Props.Create(() => new HelperServiceBridgeSupervisorSyncActor(_zeroMqSupervisor, _helperServiceBridgeWorker, messageFactory));
    _helperServiceBridgeSyncActor = CreateActor(
        Context,
        syncProps,
        "helperServiceBridge-sync-actor",
        true);

    // Unlike the two children above, these Props come from the wrapper with no arguments given
    // here.
    var activationProps = actionActorWrapper.CreateProps<HelperServiceBridgeActivationDeactivationActor>(Context.System);
    _activationDeactivationActor = CreateActor(
        Context,
        activationProps,
        "helperServiceBridgeActivationActor",
        true);

    var installedFontsProps = actionActorWrapper.CreateProps<HelperServiceBridgeInstalledFontsActor>(Context.System);
    _installedFontsActor = CreateActor(
        Context,
        installedFontsProps,
        "helperServiceBridgeInstalledFontsActor",
        true);

    // Sets the starting behaviour, so every message other than init is stashed until init arrives.
    Become(NotInitialized);
    Logger.Info("HelperServiceBridgeSupervisorActor initialized with sync and worker actors");
  }

  private void NotInitialized()
  {
    Receive<InitHelperServiceBridgeSupervisorMessage>(HandleInit);
    // Registered after the typed handler; Akka tries handlers in registration order, so init is
    // handled rather than stashed.
    ReceiveAny(msg =>
    {
      Logger.Debug("Not initialized - stashing message: {0}", msg.GetType().Name);
      Stash?.Stash();
    });
  }

  private void Initialized()
  {
    Receive<ReadAdobeDataRequest>(HandleReadAdobeDataRequest);
    Receive<FileSlugDataReadRequest>(HandleFileSlugReadRequest);
    Receive<WriteSlugDataRequest>(HandleWriteSlugDataRequest);
    Receive<ReadBinaryDataRequest>(HandleReadBinaryDataRequest);
    Receive<FetchDocumentIdRequest>(HandleFetchDocumentIdRequest);
    Receive<GetLastErrorRequest>(HandleGetLastErrorRequest);
    Receive<ActivateRequestMessage>(msg => _activationDeactivationActor.Forward(msg));
    Receive<DeactivateRequestMessage>(msg => _activationDeactivationActor.Forward(msg));
    Receive<EnableRequestMessage>(msg => _activationDeactivationActor.Forward(msg));
    Receive<DisableRequestMessage>(msg => _activationDeactivationActor.Forward(msg));
    Receive<UnregisterAllByPatternRequestMessage>(msg => _activationDeactivationActor.Forward(msg));
    Receive<GetInstalledFontsRequestMessage>(msg => _installedFontsActor.Forward(msg));
    // A repeated init only replies with success and does not unstash again, so callers can send
    // init more than once.
    Receive<InitHelperServiceBridgeSupervisorMessage>(_ => Sender.Tell(new InitHelperServiceBridgeSupervisorResponse(true, null)));
    // Subscription handling is registered only in this state, so subscribe messages sent before
    // init are stashed too.
    HandleSubscribeMessages();
  }

  private void HandleInit(InitHelperServiceBridgeSupervisorMessage msg)
  {
    // Unstashed messages go back ahead of newer mailbox messages, keep their original senders and
    // are handled under Initialized.
    Become(Initialized);
    Stash?.UnstashAll();

    Sender.Tell(new InitHelperServiceBridgeSupervisorResponse(true, null));

    Logger.Info("HelperServiceBridgeSupervisor initialized and ready");
  }

  protected override void PreStart()
  {
    Logger.Info("HelperServiceBridgeSupervisorActor started");
    base.PreStart();
  }

  protected override void PostStop()
  {
    Logger.Info("HelperServiceBridgeSupervisorActor stopped");
    base.PostStop();
  }

  private void HandleReadAdobeDataRequest(ReadAdobeDataRequest msg)
  {
    Logger.Info("Forwarding ReadAdobeDataRequest (RequestId: {0}) to sync actor", msg.RequestId);
    // Forward keeps the original sender, so the sync actor's reply goes straight to the requester
    // and not through the supervisor.
    _helperServiceBridgeSyncActor.Forward(msg);
  }

  private void HandleFileSlugReadRequest(FileSlugDataReadRequest msg)
  {
    Logger.Info("Forwarding FileSlugDataReadRequest (RequestId: {0}) to sync actor", msg.RequestId);
    _helperServiceBridgeSyncActor.Forward(msg);
  }

  private void HandleWriteSlugDataRequest(WriteSlugDataRequest msg)
  {
    Logger.Info("Forwarding WriteSlugDataRequest (RequestId: {0}) to sync actor", msg.RequestId);
    _helperServiceBridgeSyncActor.Forward(msg);
  }

  private void HandleReadBinaryDataRequest(ReadBinaryDataRequest msg)
  {
    Logger.Info("Forwarding ReadBinaryDataRequest (RequestId: {0}) to sync actor", msg.RequestId);
    _helperServiceBridgeSyncActor.Forward(msg);
  }

  private void HandleFetchDocumentIdRequest(FetchDocumentIdRequest msg)
  {
    Logger.Info("Forwarding FetchDocumentIdRequest (RequestId: {0}) to sync actor", msg.RequestId);
    _helperServiceBridgeSyncActor.Forward(msg);
  }

  private void HandleGetLastErrorRequest(GetLastErrorRequest msg)
  {
    Logger.Info("Forwarding GetLastErrorRequest (RequestId: {0}) to sync actor", msg.RequestId);
    _helperServiceBridgeSyncActor.Forward(msg);
  }
}
