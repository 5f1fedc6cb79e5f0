/*
 * Drives audit stream processing as a three-state actor. Repository additions and debounce flushes
 * arrive as messages; in Active a start request launches one run on the child worker and moves to
 * Running, while starts arriving in Running set a single queued flag that is replayed when the
 * worker reports completion. Halt cancels the current run through a shared cancellation token
 * source and parks the actor in Idle until Resume. The manager creates its debounce and worker
 * children in the constructor and sends itself an initial start so pending requests are processed
 * at startup.
 */
using Akka.Actor;
using Akka.Event;

using Microsoft.Extensions.Options;

using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Configuration;
using Quanero.Database.Contracts.Repositories;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Audit.Actors;

public class AuditStreamManager : QuaneroSupervisorReceiveActor
{
	private enum ManagerState
	{
		Idle,
		Active,
		Running
	}

	private readonly IActionActorWrapper _actionActorWrapper;

	private readonly IUtilityActorsProvider _utilityActorsProvider;

	private readonly IAuditRequestRepository _auditRequestRepository;

	private readonly AuditConfig _config;

	/// <summary>
	/// Self is captured here so the repository event and the debounce flush callback, which are not
	/// run as actor messages, can still send to this actor.
	/// </summary>
	private readonly IActorRef _self;

	private readonly IActorRef _debounceActor;

	private readonly IActorRef _workerActor;

	/// <summary>
	/// One source per run: created on start, disposed on completion, halt or stop, and recreated on
	/// the next start because the field is reset to null.
	/// </summary>
	private CancellationTokenSource? _streamCancellationTokenSource;

	private ManagerState _state;

	/// <summary>
	/// A flag, not a counter: any number of starts received while running collapse into one rerun.
	/// </summary>
	private bool _hasQueuedStartStreamProcessing;

	private readonly ILoggingAdapter _logger = Context.GetLogger();

	public AuditStreamManager
	(
		IAuditRequestRepository auditRequestRepository,
		IActionActorWrapper actionActorWrapper,
		IUtilityActorsProvider utilityActorsProvider,
		IOptions<AuditConfig> options
	) : base(actionActorWrapper)
	{
		_actionActorWrapper = actionActorWrapper;
		_utilityActorsProvider = utilityActorsProvider;
		_auditRequestRepository = auditRequestRepository;
		_config = options.Value;
		_self = Self;
		_debounceActor = CreateDebounceActor();
		_workerActor = CreateWorkerActor();

		// Unsubscribed in PostStop so the repository stops calling into a stopped actor.
		_auditRequestRepository.RequestAdded += OnRequestAddedFromRepository;

		SwitchToActive();

		// Being in Active, this first start goes straight to the worker.
		Self.Tell(new StartAuditStreamProcessing());
	}

	private void SwitchToIdle()
	{
		_state = ManagerState.Idle;
		Become(IdleState);
	}

	private void SwitchToActive()
	{
		_state = ManagerState.Active;
		Become(ActiveState);
	}

	private void SwitchToRunning()
	{
		_state = ManagerState.Running;
		Become(RunningState);
	}

	/// <summary>
	/// Every message other than Resume, including late completion reports from a halted run, is
	/// logged and dropped.
	/// </summary>
	private void IdleState()
	{
		Receive<ResumeAuditProcessing>(HandleResume);

		ReceiveAny(Ignore);
	}

	private void ActiveState()
	{
		ReceiveAsync<HaltAuditProcessing>(_ => HandleHalt());
		Receive<StartAuditStreamProcessing>(_ => HandleStartStreamProcessingInActive());
		// Moves to Running if the worker's start notice arrives while still in Active; in Running
		// the notice falls to Ignore.
		Receive<AuditWorkerStreamStarted>(_ => SwitchToRunning());
		Receive<NewAuditRequestAdded>(_ => HandleRequestAdded());

		ReceiveAny(Ignore);
	}

	private void RunningState()
	{
		ReceiveAsync<HaltAuditProcessing>(_ => HandleHalt());
		// A second run is never started while one is in progress; the request is remembered
		// instead.
		Receive<StartAuditStreamProcessing>(_ => QueueStartStreamProcessing());
		Receive<AuditWorkerStreamCompleted>(_ => HandleWorkerStreamCompleted());
		Receive<NewAuditRequestAdded>(_ => HandleRequestAdded());

		ReceiveAny(Ignore);
	}

	private void Ignore(object msg)
	{
		_logger.Debug(
			"Ignoring message in {State} state: {MessageType}",
			_state,
			msg.GetType().Name
		);
	}

	private async Task HandleHalt()
	{
		_logger.Info(
			"[AuditStream] Halt received while {state}",
			_state
		);

		// Cleared first so a start queued before the halt is not replayed after Resume.
		_hasQueuedStartStreamProcessing = false;

		await CancelActiveStreamAsync();

		SwitchToIdle();
	}

	private void HandleResume(ResumeAuditProcessing msg)
	{
		_logger.Info(
			"[AuditStream] Resume received while {state}",
			_state
		);

		SwitchToActive();

		// Resume triggers a fresh run so requests added while idle are picked up.
		Self.Tell(new StartAuditStreamProcessing());
	}

	private void HandleStartStreamProcessingInActive()
	{
		StartWorkerProcessing();
		// The state changes right after the tell, so further starts are queued even before the
		// worker reports it has begun.
		SwitchToRunning();
	}

	private void QueueStartStreamProcessing()
	{
		_hasQueuedStartStreamProcessing = true;
	}

	private void HandleWorkerStreamCompleted()
	{
		_logger.Debug("Worker stream completed");

		DisposeStreamCancellationToken();

		// The rerun is sent as a message and handled after the switch below, so it arrives in
		// Active and starts a new run.
		if (_hasQueuedStartStreamProcessing)
		{
			_logger.Info("[AuditStream] A request was in queue so starting processing again");
			_hasQueuedStartStreamProcessing = false;
			Self.Tell(new StartAuditStreamProcessing());
		}

		SwitchToActive();
	}

	private void StartWorkerProcessing()
	{
		// Reuses an existing source if one is still present; otherwise the new run gets a fresh
		// token.
		_streamCancellationTokenSource ??= new CancellationTokenSource();

		_workerActor.Tell(new StartAuditStreamProcessing
		{
			CancellationToken = _streamCancellationTokenSource.Token
		});
	}

	private void HandleRequestAdded()
	{
		_debounceActor.Tell(new StartAuditStreamProcessing());
	}

	/// <summary>
	/// With no run in progress there is nothing to cancel; the finally block disposes the source
	/// even if cancellation throws.
	/// </summary>
	private async Task CancelActiveStreamAsync()
	{
		if (_streamCancellationTokenSource is null)
		{
			return;
		}

#pragma warning disable VSTHRD003
		try
		{
			await _streamCancellationTokenSource.CancelAsync();
		}
		finally
		{
			DisposeStreamCancellationToken();
		}
#pragma warning restore VSTHRD003
	}

	private void DisposeStreamCancellationToken()
	{
		_streamCancellationTokenSource?.Dispose();
		_streamCancellationTokenSource = null;
	}

	/// <summary>
	/// The batched start messages are not inspected; one flush becomes one start request to this
	/// actor.
	/// </summary>
	private void OnDebounceFlush(IEnumerable<StartAuditStreamProcessing> _)
	{
		_logger.Info("[AuditStream] Debounce flushed — starting stream");
		_self.Tell(new StartAuditStreamProcessing());
	}

	private void OnRequestAddedFromRepository(object? sender, EventArgs e)
	{
		// Each repository addition goes through the debounce actor, so a burst of additions leads
		// to fewer stream starts.
		_self.Tell(new NewAuditRequestAdded());
	}

	private IActorRef CreateDebounceActor()
	{
		var config = new DebounceConfig
		{
			Delay = TimeSpan.FromMilliseconds(_config.DebounceDelayMs),
			MaxDebounceCount = _config.MaxDebounceCount
		};

		return _utilityActorsProvider.CreateDebounceActor<StartAuditStreamProcessing>
		(
			system: Context.System,
			config: config,
			onFlush: OnDebounceFlush
		);
	}

	private IActorRef CreateWorkerActor()
	{
		var props = _actionActorWrapper.CreateProps<AuditStreamWorker>(
			system: Context.System
		);

		return CreateActor
		(
			actorRefFactory: Context,
			actorProps: props,
			actorName: nameof(AuditStreamWorker),
			critical: true
		);
	}

	protected override void PostStop()
	{
		_auditRequestRepository.RequestAdded -= OnRequestAddedFromRepository;

		// Cancellation is not requested here; the source is only disposed and released.
		DisposeStreamCancellationToken();

		base.PostStop();
	}
}
