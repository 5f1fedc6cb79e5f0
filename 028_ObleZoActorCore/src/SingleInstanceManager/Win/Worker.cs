/*
 * Implements the single-instance check on Windows with a named mutex. Each RequestInstanceCheck
 * builds a name from a Local or Global prefix, the process name without whitespace and the mode.
 * It creates the mutex asking for initial ownership and answers IsRunning true when the mutex
 * already existed. PostStop releases the mutex only if this instance created it and is not
 * restarting, then disposes it.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using ObleZo.Actor.Core.Messages.SingleInstanceManager;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ObleZo.Actor.Core.SingleInstanceManager.Win;

public class Worker : ReceiveActor, IWithUnboundedStash
{
    private const string MUTEX_PREFIX_FOR_USER_LEVEL = @"Local\";
    private const string MUTEX_PREFIX_FOR_SYSTEM_LEVEL = @"Global\";
    public IStash Stash { get; set; }
    private readonly object mutexLock = new object();
    private readonly ILoggingAdapter logger = Logging.GetLogger(Context);

    private Mutex? mutex;
    private bool isRestarting = false;
    private bool isLockAcquired = false;
    
    public Worker()
    { 
        Receive<RequestInstanceCheck>(OnRequestInstanceCheck);
    }

    private void OnRequestInstanceCheck(RequestInstanceCheck message)
    {
        Stash.Stash();
        
        // Any scope other than CurrentUser, including System, uses the Global prefix, which is
        // shared across sessions.
        string scopePrefix = message.Scope == Utilities.Enums.InstanceScope.CurrentUser 
            ? MUTEX_PREFIX_FOR_USER_LEVEL 
            : MUTEX_PREFIX_FOR_SYSTEM_LEVEL;

        string processName = Process.GetCurrentProcess().ProcessName;
        // Remove white spaces
        string n_processName = Regex.Replace(processName, @"\s+", "");
        // Example: a process named My App, mode 1, CurrentUser scope gives Local\MyApp1.
        string mutexIdentifier = scopePrefix + n_processName + message.Mode;

        // isLockAcquired is true only when this call created the mutex. An existing mutex means
        // another instance holds it, so the reply sends the negation.
        mutex = new Mutex(true, mutexIdentifier, out isLockAcquired);

        Sender.Tell(new ResponseInstanceCheck(!isLockAcquired));

        
        Stash.ClearStash();
    }

    /// <summary>
    /// Skips the release when this instance never acquired the mutex, because releasing an unowned
    /// mutex throws.
    /// </summary>
    private void ReleaseMutex(Mutex? mutex)
    {
        if (isLockAcquired && mutex != null)
        {
            mutex.ReleaseMutex();
            isLockAcquired = false;
        }
    }

    protected override void PostStop()
    {
        logger.Info("Actor is Stopped");

        try
        {
            lock (mutexLock)
            {
                if (!isRestarting)
                {
                    ReleaseMutex(mutex);
                }
            }

            mutex?.Dispose();
        }
        catch (Exception ex)
        {
            logger.Error(ex, "Error while releasing mutex");
        }

        base.PostStop();
    }

    protected override void PreRestart(Exception reason, object message)
    {
        // Set before base.PreRestart, which runs PostStop, so that a restart does not release the
        // mutex.
        isRestarting = true;

        Stash.Unstash();

        logger.Error(reason, "Actor Going To Restart");

        base.PreRestart(reason, message);
    }

    public static Props GetProps(ActorSystem actorySystem)
    {
        return DependencyResolver.For(actorySystem).Props<Worker>();
    }
}
