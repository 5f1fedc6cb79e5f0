/*
 * Keeps an external process alive by polling it. EnsureProcessRunning starts a chain of
 * CheckProcessRunning messages that the actor sends to itself 15 seconds apart, one chain per
 * path. Each check looks up processes by the executable's file name for the current user. A hit
 * resets that path's miss count, a miss increments it, and once misses exceed three the process is
 * launched. Every check schedules the next one, so the chain runs until the actor stops, and
 * PostStop then cancels the pending checks.
 */
using System.IO.Abstractions;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable.Common.Interface;
using ObleZo.Actor.Core.Messages;

namespace ObleZo.Actor.Core.ProcessWatcher;

public class WorkerActor : ReceiveActor
{
    private readonly IQuaneroProcessHelper processHelper;
    private readonly ISysUserInfo sysUserInfo;
    private readonly IFileSystem fileSystem;

    private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
    private const int MAX_DOWN_COUNT = 3;
    
    private readonly TimeSpan DelayTime = TimeSpan.FromSeconds(15);
    /// <summary>
    /// Holds only the count HandleFailure computed last, for whichever path failed most recently.
    /// </summary>
    private int FailureCounter = 0;
    /// <summary>
    /// Misses are counted per process path; a path missing from the dictionary starts at zero via
    /// TryGetValue.
    /// </summary>
    private readonly IDictionary<string, int> failureCounters = new Dictionary<string, int>();

    private readonly IDictionary<string, ICancelable> cancelables = new Dictionary<string, ICancelable>();

    public WorkerActor(IQuaneroProcessHelper processHelper, ISysUserInfo sysUserInfo, IFileSystem fileSystem)
    {
        this.processHelper = processHelper;
        this.sysUserInfo = sysUserInfo;
        this.fileSystem = fileSystem;

        Receive<EnsureProcessRunning>(EnsureProcessRunning);
        Receive<CheckProcessRunning>(CheckProcessRunning);
    }
    
    private void EnsureProcessRunning(EnsureProcessRunning message)
    {
        StartScheduler(message.ProcessPath);
    }
    
    private void CheckProcessRunning(CheckProcessRunning message)
    {
        // The lookup uses the bare file name, so C:\apps\Tool.exe searches for processes named
        // Tool.
        var name = fileSystem.Path.GetFileNameWithoutExtension(message.ProcessPath);

        var runningProcesses = processHelper.GetProcessesByName(name, sysUserInfo.CurrentUserName);
        
        logger.Debug($"CheckProcessRunning For CurrentUser ProcessName = {name} count: {runningProcesses.Count()}");

        if (!runningProcesses.Any())
        {
            HandleFailure(message.ProcessPath);
        }
        else
        {
            // Any check that finds the process resets the miss count for that path.
            failureCounters[message.ProcessPath] = 0;
        }
        
        // Rescheduling after every check, hit or miss, is what keeps the polling loop going.
        StartScheduler(message.ProcessPath);
    }

    private void HandleFailure(string processPath)
    {
        failureCounters.TryGetValue(processPath, out var count);
        FailureCounter = count + 1;
        failureCounters[processPath] = FailureCounter;

        // Example with the 15-second delay: misses 1 to 3 only count. Miss 4, about 45 seconds
        // after the first, launches the process. The count is not reset here, so a fifth miss
        // launches it again; only a check that finds the process sets it back to zero.
        if (FailureCounter <= MAX_DOWN_COUNT) return;
        processHelper.RunProcess(processPath, Array.Empty<string>());
    }

    private void StartScheduler(string processPath)
    {
        var message = new CheckProcessRunning(processPath);
        // NoSender leaves the scheduled check with no reply target. The handle is stored so
        // PostStop can cancel it, and a later schedule for the same path replaces the stored
        // handle.
        var cancelable = Context.System.Scheduler.ScheduleTellOnceCancelable(DelayTime, Self, message, ActorRefs.NoSender);
        
        cancelables[processPath] = cancelable;
    }

    protected override void PostStop()
    {
        foreach (KeyValuePair<string, ICancelable> keyValuePair in cancelables)
        {
            keyValuePair.Value.Cancel();
        }

        base.PostStop();
    }

    public static Props GetProps(ActorSystem system)
    {
        return DependencyResolver.For(system).Props<WorkerActor>();
    }
}
