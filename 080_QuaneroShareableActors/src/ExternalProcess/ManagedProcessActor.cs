/*
 * Manages one external process as a state machine: Stopped, then Starting, CoolingOff and Running.
 * Failed starts or crashes go through RestartScheduled, with exponential backoff, until
 * MaxRestartAttempts leads to Failed. Process exit and output events fire on other threads; they
 * are turned into messages to Self, so all fields change only while this actor handles a message.
 * Every status change goes to the parent as ProcessStatusChanged. Cool-off and restart delays are
 * one-shot scheduler messages, cancelled on stop, shutdown and PostStop.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages.ExternalProcess;
using static Quanero.Shareable.Contracts.Messages.ExternalProcess.InternalMessages;

namespace Quanero.Shareable.Actors.ExternalProcess;

/// <summary>
/// Actor that manages a single external process.
/// Handles process lifecycle, restart with backoff, and output capture.
/// </summary>
public class ManagedProcessActor : ReceiveActor
{
    private readonly IProcessHelper _processHelper;
    private readonly ILoggingAdapter _logger;
    private readonly ManagedProcessConfig _config;
    
    /// <summary>
    /// Null before the first start, after a kill and after a crash is handled.
    /// </summary>
    private IProcess? _currentProcess;
    private ProcessStatus _status;
    /// <summary>
    /// Goes up on each failed start and each handled crash. It is reset on StopProcess and when
    /// cool-off ends with the process alive. It drives both the backoff delay and the max-attempt
    /// check.
    /// </summary>
    private int _restartCount;
    private DateTime? _lastStartTime;
    private DateTime? _lastStatusChange;
    private string? _lastError;
    
    private ICancelable? _coolOffTimer;
    private ICancelable? _restartTimer;

    public ManagedProcessActor(IProcessHelper processHelper, ManagedProcessConfig config)
    {
        _logger = Context.GetLogger();
        _status = ProcessStatus.Stopped;
        _config = config;
        _processHelper = processHelper;

        // Message handlers
        Receive<StartProcess>(OnStartProcess);
        Receive<StopProcess>(OnStopProcess);
        Receive<GetProcessStatus>(OnGetProcessStatus);
        Receive<TriggerRestart>(OnTriggerRestart);
        Receive<CoolOffCompleted>(OnCoolOffCompleted);
        Receive<ProcessExited>(OnProcessExited);
        Receive<ShutdownRequest>(OnShutdownRequest);
        Receive<ProcessOutputDataReceived>(OnProcessOutputDataReceived);
        
        _logger.Info("ManagedProcessActor created for service: {0}", _config.ServiceId);
    }

    private void OnStartProcess(StartProcess msg)
    {
        // A message for another service gets no reply at all.
        if (msg.ServiceId != _config.ServiceId)
        {
            _logger.Warning("Received StartProcess for wrong service: {0}", msg.ServiceId);
            return;
        }

        _logger.Info("Starting process for service: {0}", _config.ServiceId);
        
        // Cancel any pending restart
        CancelRestartTimer();
        
        // Kill existing instances if in Owned mode
        if (_config.Mode == ProcessManagementMode.Owned)
        {
            // Any running process with the same name is killed first, so a leftover instance does
            // not run beside the new one.
            KillExistingInstances();
        }

        // Start the process
        if (StartProcessInternal())
        {
            // On success the reported status is CoolingOff, not Running.
            Sender.Tell(new StartProcessResponse(_config.ServiceId, true, _status));
        }
        else
        {
            Sender.Tell(new StartProcessResponse(_config.ServiceId, false, _status, _lastError));
            // StartProcessInternal has already raised _restartCount, so the first retry's delay
            // uses a count of at least one.
            ScheduleRestartIfNeeded();
        }
    }

    private void OnStopProcess(StopProcess msg)
    {
        if (msg.ServiceId != _config.ServiceId)
        {
            _logger.Warning("Received StopProcess for wrong service: {0}", msg.ServiceId);
            return;
        }

        _logger.Info("Stopping process for service: {0}", _config.ServiceId);
        
        // Cancel timers
        CancelAllTimers();
        
        // Kill process
        SetStatus(ProcessStatus.Stopping);
        // Stopping is published before the kill and Stopped after it. Kill does not wait, so
        // Stopped may go out before the OS process ends. Its later ProcessExited message arrives
        // in state Stopped and is ignored.
        KillCurrentProcess();
        SetStatus(ProcessStatus.Stopped);
        
        // Reset restart count
        _restartCount = 0;
        
        Sender.Tell(new StopProcessResponse(_config.ServiceId, true));
    }

    /// <summary>
    /// The reply carries a PID only while the process is alive.
    /// </summary>
    private void OnGetProcessStatus(GetProcessStatus msg)
    {
        Sender.Tell(new GetProcessStatusResponse(GetCurrentStatusInfo()));
    }

    private void OnTriggerRestart(TriggerRestart msg)
    {
        _logger.Info("Triggering restart for service: {0} (attempt {1})", 
            _config.ServiceId, _restartCount + 1);
        
        // Kill existing instances if in Owned mode
        if (_config.Mode == ProcessManagementMode.Owned)
        {
            KillExistingInstances();
        }
        
        // A failed start has already raised the count, so repeated failures lengthen the delay
        // until the max-attempt limit is reached.
        if (!StartProcessInternal())
        {
            ScheduleRestartIfNeeded();
        }
    }

    /// <summary>
    /// The timer is cancelled on exit, but a CoolOffCompleted already queued can still arrive. The
    /// alive check keeps it from marking a dead process Running.
    /// </summary>
    private void OnCoolOffCompleted(CoolOffCompleted msg)
    {
        if (_currentProcess is not null && !_currentProcess.HasExited)
        {
            _logger.Info("Cool-off completed, process is healthy: {0}", _config.ServiceId);
            SetStatus(ProcessStatus.Running);
            _restartCount = 0;
        }
        else
        {
            _logger.Warning("Cool-off completed but process has exited: {0}", _config.ServiceId);
        }
    }

    private void OnProcessExited(ProcessExited msg)
    {
        _logger.Warning("Process exited for service: {0}, exit code: {1}", 
            _config.ServiceId, msg.ExitCode);
        
        CancelCoolOffTimer();
        
        var previousStatus = _status;
        // Exits in other states, such as after Stop or Shutdown, are not crashes and schedule
        // nothing. An exit while the current process is still alive belongs to an earlier process.
        if (previousStatus is ProcessStatus.Running or ProcessStatus.Starting or ProcessStatus.CoolingOff
            && (_currentProcess is null || _currentProcess.HasExited))
        {
            // Example: a crash in CoolingOff with _restartCount 0 gives Crashed with the exit
            // code, sets the count to 1 and schedules a retry.
            SetStatus(ProcessStatus.Crashed, $"Process exited with code: {msg.ExitCode}");
            // Cleared so status replies no longer report a PID for the dead process.
            _currentProcess = null;
            _restartCount++;
            ScheduleRestartIfNeeded();
        }
    }

    /// <summary>
    /// Context is available here because a message is being handled; the parent passes the line on
    /// to PubSubActor.
    /// </summary>
    private static void OnProcessOutputDataReceived(ProcessOutputDataReceived msg)
    {
        Context.Parent.Tell(msg);
    }
    
    private void OnShutdownRequest(ShutdownRequest msg)
    {
        _logger.Info("Shutdown requested for service: {0}", _config.ServiceId);
        
        CancelAllTimers();
        
        // Only Owned mode kills the process; any other mode leaves it running and marks it
        // Untracked.
        if (_config.Mode == ProcessManagementMode.Owned)
        {
            KillCurrentProcess();
            SetStatus(ProcessStatus.Stopped, "Shutdown requested");
        }
        else
        {
            // In Persistent mode, we don't kill the process
            SetStatus(ProcessStatus.Untracked, "Shutdown requested");
        }
        
        // ShutdownComplete is sent before stopping, so the parent can drop its entry and answer
        // the requester. In Owned mode the process is already killed, so PostStop finds no process
        // left to kill.
        Context.Parent.Tell(new ShutdownComplete(_config.ServiceId, msg.OriginalSender));
        Context.Stop(Self);
    }

    private bool StartProcessInternal()
    {
        SetStatus(ProcessStatus.Starting);
        
        var result = _processHelper.StartProcess(
            _config.ExecutablePath,
            _config.Arguments,
            _config.WorkingDirectory);
        
        if (result is null)
        {
            _logger.Error("Failed to start process for service: {0}", _config.ServiceId);
            SetStatus(ProcessStatus.StartFailed, "Process helper returned null");
            // The count is raised here, so callers of this method do not raise it again.
            _restartCount++;
            return false;
        }

        // The exit and output handlers are attached before BeginOutputReadLine starts reading.
        _currentProcess = result;
        _lastStartTime = DateTime.UtcNow;
        
        // Subscribe to process exit
        SubscribeToProcessExit(result);
        
        // Capture output
        if (_config.CaptureOutput)
        {
            SubscribeToProcessOutput(result);
            result.BeginOutputReadLine();
        }
        
        // The status stays CoolingOff until the cool-off message confirms the process is still
        // alive.
        SetStatus(ProcessStatus.CoolingOff);
        _logger.Info("Process started for service: {0}, PID: {1}", _config.ServiceId, result.Id);
        
        // Start cool-off timer
        StartCoolOffTimer();
        
        return true;
    }

    private void SubscribeToProcessExit(IProcess process)
    {
        // Self is copied into a local because the event handler runs on another thread, where the
        // actor's Self and Context cannot be used.
        var self = Self;
        process.Exited += (sender, args) =>
        {
            self.Tell(new ProcessExited(process.ExitCode));
        };
    }

    private void SubscribeToProcessOutput(IProcess process)
    {
        var self = Self;
        var serviceId = _config.ServiceId;
        process.OutputDataReceived += (sender, args) =>
        {
            self.Tell(new ProcessOutputDataReceived(serviceId, args.Data));
        };
    }

    /// <summary>
    /// The finally block drops the reference even when Kill throws, so a failed kill is never
    /// retried on the same object.
    /// </summary>
    private void KillCurrentProcess()
    {
        if (_currentProcess is null)
            return;
            
        try
        {
            if (!_currentProcess.HasExited)
            {
                _logger.Info("Killing process for service: {0}, PID: {1}", 
                    _config.ServiceId, _currentProcess.Id);
                _currentProcess.Kill();
                // Don't wait - just fire and forget to avoid blocking actor
            }
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "Error killing process for service: {0}", _config.ServiceId);
        }
        finally
        {
            _currentProcess = null;
        }
    }

    private void KillExistingInstances()
    {
        // Without ProcessName, the executable's file name minus extension is used, e.g.
        // "/opt/app/worker.exe" gives "worker". A missing UserName is passed as an empty string.
        var processName = _config.ProcessName ?? Path.GetFileNameWithoutExtension(_config.ExecutablePath);
        
        _logger.Debug("Killing existing instances of: {0}", processName);
        
        try
        {
            _processHelper.KillProcessWithName(processName, _config.UserName ?? string.Empty);
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "Error killing existing instances of: {0}", processName);
        }
    }

    private void ScheduleRestartIfNeeded()
    {
        // Check if we've exceeded max restart attempts
        if (_config.MaxRestartAttempts >= 0 && _restartCount >= _config.MaxRestartAttempts)
        {
            _logger.Error("Max restart attempts ({0}) exceeded for service: {1}", 
                _config.MaxRestartAttempts, _config.ServiceId);
            SetStatus(ProcessStatus.Failed, $"Max restart attempts ({_config.MaxRestartAttempts}) exceeded");
            return;
        }

        var delay = CalculateBackoffDelay();
        
        _logger.Info("Scheduling restart for service: {0} in {1}", 
            _config.ServiceId, delay);
        
        SetStatus(ProcessStatus.RestartScheduled, $"Will restart in {delay.TotalSeconds:F1}s");
        
        _restartTimer = Context.System.Scheduler.ScheduleTellOnceCancelable(
            delay,
            Self,
            new TriggerRestart(),
            Self);
    }

    /// <summary>
    /// Example: a 1 s initial delay, multiplier 2 and _restartCount 3 give 8 s, which a 5 s maximum
    /// caps to 5 s. After a first failure the count is 1, so the first delay is initial times
    /// multiplier.
    /// </summary>
    private TimeSpan CalculateBackoffDelay()
    {
        // initialDelay * (multiplier ^ restartCount), capped at maxDelay
        var delayMs = _config.InitialRestartDelay.TotalMilliseconds * 
                      Math.Pow(_config.BackoffMultiplier, _restartCount);
        var maxDelayMs = _config.MaxRestartDelay.TotalMilliseconds;
        
        return TimeSpan.FromMilliseconds(Math.Min(delayMs, maxDelayMs));
    }

    private void StartCoolOffTimer()
    {
        // The previous timer is cancelled so only one cool-off message is pending per process
        // start.
        CancelCoolOffTimer();
        
        _coolOffTimer = Context.System.Scheduler.ScheduleTellOnceCancelable(
            _config.CoolOffPeriod,
            Self,
            new CoolOffCompleted(),
            Self);
    }

    private void CancelCoolOffTimer()
    {
        _coolOffTimer?.Cancel();
        _coolOffTimer = null;
    }

    private void CancelRestartTimer()
    {
        _restartTimer?.Cancel();
        _restartTimer = null;
    }

    private void CancelAllTimers()
    {
        CancelCoolOffTimer();
        CancelRestartTimer();
    }

    /// <summary>
    /// A change is skipped only when both status and error are unchanged, so a new error text with
    /// the same status is still published.
    /// </summary>
    private void SetStatus(ProcessStatus newStatus, string? error = null)
    {
        if (_status == newStatus && error == _lastError)
            return;
            
        var oldStatus = _status;
        _status = newStatus;
        _lastStatusChange = DateTime.UtcNow;
        _lastError = error;
        
        _logger.Debug("Status changed for service {0}: {1} -> {2}", 
            _config.ServiceId, oldStatus, newStatus);
        
        // Notify supervisor to publish via PubSub
        Context.Parent.Tell(new ProcessStatusChanged(
            _config.ServiceId,
            oldStatus,
            newStatus,
            GetCurrentStatusInfo()));
    }

    private ProcessStatusInfo GetCurrentStatusInfo()
    {
        // NextRestartIn is the full delay computed from the current count, not the time left on
        // the timer.
        TimeSpan? nextDelay = _status == ProcessStatus.RestartScheduled && _restartTimer is not null 
            ? CalculateBackoffDelay() 
            : null;
            
        return new ProcessStatusInfo(
            _config.ServiceId,
            _status,
            _currentProcess?.HasExited == false ? _currentProcess.Id : null,
            _restartCount,
            _lastStartTime,
            _lastStatusChange,
            nextDelay,
            _lastError);
    }

    protected override void PreStart()
    {
        _logger.Debug("ManagedProcessActor PreStart for service: {0}", _config.ServiceId);
        base.PreStart();
    }

    /// <summary>
    /// Runs however the actor stops, including after a failure. Only Owned mode kills a process
    /// that is still tracked.
    /// </summary>
    protected override void PostStop()
    {
        _logger.Debug("ManagedProcessActor PostStop for service: {0}", _config.ServiceId);
        CancelAllTimers();
        
        // Kill process if still running and we're the owner
        if (_config.Mode == ProcessManagementMode.Owned && _currentProcess is not null)
        {
            KillCurrentProcess();
        }
        
        base.PostStop();
    }
}
