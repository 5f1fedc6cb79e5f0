/*
 * Implements the single-instance check on macOS with a lock file that holds the owning process id.
 * A RequestInstanceCheck builds the lock path and treats the file as taken only when its id
 * belongs to another live process with the same name. Otherwise it writes its own id under an
 * exclusive handle and starts watching the file. Watcher events return as LockFileChanged
 * messages: if another instance has written its id, the actor gives up ownership and stops; if
 * not, it rewrites the file with its own id. PostStop removes the file only when this instance
 * owns it and is not restarting.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Text;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Microsoft.Extensions.DependencyInjection;
using Quanero.Sharable.Common.Interface;
using ObleZo.Actor.Core.Messages.SingleInstanceManager;

namespace ObleZo.Actor.Core.SingleInstanceManager.Mac;

/// <summary>
/// Internal message posted from watcher callbacks, so that file changes are handled through the
/// actor's mailbox rather than on the watcher's event thread.
/// </summary>
public class LockFileChanged
{
    public string Path;
    public LockFileChanged(string filePath)
    {
        Path = filePath;
    }
} 
public class Worker : ReceiveActor, IWithUnboundedStash
{
    /// <summary>
    /// Supplied by Akka because the class implements IWithUnboundedStash. Handlers stash the
    /// current message so that PreRestart can return it to the mailbox if handling throws.
    /// </summary>
    public IStash Stash { get; set; }
    private readonly IBuildInfo _buildInfo;
    private readonly IFileSystem _fileSystem;
    private readonly IFile _file;
    private readonly IFileSystemWatcherFactory _watcherFactory;
    private IFileSystemWatcher? _watcher;
    /// <summary>
    /// Captured in the constructor because watcher callbacks run outside message handling, where
    /// Self cannot be read from Context.
    /// </summary>
    private readonly IActorRef _self;
    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);
    /// <summary>
    /// Set by OnRequestInstanceCheck for supported scopes; while it is null, PostStop deletes
    /// nothing.
    /// </summary>
    private string? _lockFilePath;
    
    /// <summary>
    /// Set when the watcher is first started and cleared when another instance takes the file;
    /// PostStop deletes the file only while it is true.
    /// </summary>
    private bool hasLockFileOwnership = false;

    /// <summary>
    /// Set in PreRestart so that the PostStop Akka runs during a restart leaves the lock file in
    /// place.
    /// </summary>
    private bool IsRestarting = false;
    
    public Worker(IServiceProvider sp)
    {
        _fileSystem = sp.GetRequiredService<IFileSystem>();
        _buildInfo = sp.GetRequiredService<IBuildInfo>();
        _watcherFactory = _fileSystem.FileSystemWatcher;
        _file = _fileSystem.File;
        _self = Self;
        
        Receive<LockFileChanged>(ProcessLockFileChanges);
        Receive<RequestInstanceCheck>(OnRequestInstanceCheck);
    }

    private void ProcessLockFileChanges(LockFileChanged message
    )
    {
        _logger.Info("Processing changes occurred in lock file");

        Stash.Stash();

        var path = message.Path;

        // Normally does nothing here, because the watcher already exists after a successful check
        // and WatchLockFile returns early.
        WatchLockFile(path);

        var fileProcessId = VerifyLockFileContent(path);

        if (fileProcessId is not null)
        {
            // Our own id means the file still marks this instance. Returning here also ends the
            // cycle our own write below would start, because that write raises Changed and brings
            // the handler back here with our id.
            if (fileProcessId == Environment.ProcessId)
            {
                return;
            }

            var isConflictingProcess = IsOtherInstanceOfCurrentProcessRunningWithProcessId((int)fileProcessId);

            if (isConflictingProcess)
            {
                _logger.Warning("In between some other instance take the ownership of lock file");
                hasLockFileOwnership = false;

                // Ownership was cleared first, so PostStop leaves the other instance's file alone.
                // The supervisor watches this actor and stops itself on Terminated.
                Context.Stop(Self);

                return;
            }
        }

        _logger.Debug("Due to changes in lock file it does not contain a valid id anymore or is deleted");

        // Reached when the file is gone, holds no parseable id, or names a process that is not
        // another instance of this program. For a deleted file, CreateFile makes an empty file and
        // WriteAllText stores our id in it.
        CreateFile(path);
        _file.WriteAllText(path, Environment.ProcessId.ToString(), Encoding.UTF8);

        Stash.ClearStash();
    }

    private void OnRequestInstanceCheck(RequestInstanceCheck message)
    {
        // Stashed so that a restart after an exception re-delivers the request; ClearStash at the
        // end drops it once the reply has been sent.
        Stash.Stash();
        
        // The lock file lives in the user's home directory, so only per-user checking is offered.
        // A System scope request gets IsRunning false together with an ArgumentException.
        if (message.Scope == Utilities.Enums.InstanceScope.System)
        {
            var error = new ArgumentException("SYSTEM is not supported for InstanceScope");
            Sender.Tell(new ResponseInstanceCheck(false, error));
            return;
        }

        _logger.Debug("Start Checking if already another instance of current application is running");

        // For a process named App in mode 1, the path is ~/Library/Application
        // Support/<ApplicationName>/App1SingletonLock.lock.
        _lockFilePath = GetLockFilePath(message.Mode);

        _logger.Info("Lock File Path For Checking Single Instance: " + _lockFilePath);

        // A quick check that does not take the file: a live other instance answers IsRunning true
        // at once, while a stale, unreadable or missing file falls through.
        int? fileProcessId = VerifyLockFileContent(_lockFilePath);

        if (fileProcessId is not null)
        {
            _logger.Debug("Lock file already existes and contains a valid process id");
            
            var isOtherProcessRunning = IsOtherInstanceOfCurrentProcessRunningWithProcessId((int)fileProcessId);

            if (isOtherProcessRunning)
            {
                _logger.Debug("another instance found to be running");
                Sender.Tell(new ResponseInstanceCheck(true));
                return;
            }
        }

        _logger.Debug("Either the lock file does not contain a valid processid or there is no process running with id");

        // Checks again and writes under one exclusive handle. This covers the case where an
        // instance starting at the same moment wrote its id after the read above.
        if (!TryWriteLockFile(_lockFilePath))
        {
            _logger.Debug("another instance found to be running");
            Sender.Tell(new ResponseInstanceCheck(true));
            return;
        }

        // Watching starts only after our id is written, and starting it also marks this instance
        // as owner for PostStop.
        WatchLockFile(_lockFilePath);

        Sender.Tell(new ResponseInstanceCheck(false));

        _logger.Debug("Valid Lock file is created");

        Stash.ClearStash();
    }

    /// <summary>
    /// Prefers the main module's file name and falls back to ProcessName when MainModule is null;
    /// both sides of the comparison use this same rule.
    /// </summary>
    private static string? GetProcessName(Process p)
    {
        return p.MainModule?.ModuleName ?? p.ProcessName;
    }

    private string GetLockFilePath(byte applicationMode)
    {
        var homeDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        string preferenceDirectory = Path.Join(homeDirectory, "Library", "Application Support");
        var processName = GetProcessName(Process.GetCurrentProcess());
        // The mode byte is written as its decimal value, so mode 2 gives App2SingletonLock.lock
        // and each mode gets its own lock.
        var file = $"{processName}{applicationMode}SingletonLock.lock";
        return Path.Join(preferenceDirectory, _buildInfo.ApplicationName, file);
    }

    private bool IsOtherInstanceOfCurrentProcessRunningWithProcessId(int processId)
    {
        var currentProcess = Process.GetCurrentProcess();
        var currentProcessId = currentProcess.Id;

        // An id equal to ours never counts as a conflict, so a file left by this very process is
        // treated as free.
        if (processId == currentProcessId)
        {
            _logger.Debug("The current process id is same as process id in file");
            return false;
        }

        try
        {
            var processWithIdFromFile = Process.GetProcessById(processId);

            // A live process with that id but a different name is treated as unrelated and falls
            // through to false.
            if (GetProcessName(processWithIdFromFile) == GetProcessName(currentProcess))
            {
                _logger.Debug("Some other instance of the current running application is running with the given id {0}", processId);
                return true;
            }
        }
        catch (Exception ex) when (ex is ArgumentException || ex is InvalidOperationException || ex is Win32Exception)
        {
            // GetProcessById throws ArgumentException when no process has that id. A process that
            // exits or cannot be inspected is treated the same way.
            _logger.Debug("No process is running with the given id {0}", processId);
            return false;
        }

        return false;
    }
    
    private void WatchLockFile(string filePath)
    {
        // One watcher per actor instance: later calls neither replace it nor change ownership.
        if (_watcher != null)
        {
            
            return;
        }
        
        // Ownership is set before the directory check, so it is true even when no watcher gets
        // created.
        hasLockFileOwnership = true;
        
        var directory = Path.GetDirectoryName(filePath);
        if (directory is not null)
        {
            // The watcher covers the directory, filtered to the lock file's name, so only events
            // for that file arrive.
            _watcher = _watcherFactory.New(directory, Path.GetFileName(filePath));

            // Deletion, renaming and content changes all post the same message; the handler
            // rereads the file to decide what to do.
            _watcher.Deleted += ((_, _) => SendFileChangeMessage(filePath));
            _watcher.Renamed += ((_, _) => SendFileChangeMessage(filePath));
            _watcher.Changed += ((_, _) => SendFileChangeMessage(filePath));

            _watcher.EnableRaisingEvents = true;
        }
    }

    private int? VerifyLockFileContent(string filePath)
    {
        string text;

        try
        {
            text = _file.ReadAllText(filePath, Encoding.UTF8);
            // Int32.Parse accepts surrounding whitespace, so 4242 followed by a newline yields
            // 4242. Text such as abc, or a number beyond Int32, returns null instead of throwing;
            // other errors, such as denied access, propagate to the supervisor.
            var fileProcessId = Int32.Parse(text);
            return fileProcessId;
        }
        catch (Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException || ex is FormatException || ex is OverflowException)
        {
            return null;
        }
    }

    /// <summary>
    /// Reads and writes the lock file under one handle opened with FileShare.None, so an instance
    /// starting at the same moment cannot write between the check and the write. Returns false if
    /// the file holds the id of another running instance.
    /// </summary>
    private bool TryWriteLockFile(string filePath)
    {
        var directory = Path.GetDirectoryName(filePath);
        // The directory must exist before the file stream can be opened.
        if (directory != null && !_fileSystem.Directory.Exists(directory))
        {
            _fileSystem.Directory.CreateDirectory(directory);
        }

        using var stream = _fileSystem.FileStream.New(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
        // leaveOpen is true so that disposing the reader keeps the stream usable for the write; -1
        // selects the default buffer size.
        using (var reader = new StreamReader(stream, Encoding.UTF8, true, -1, true))
        {
            // A newly created file has no id to parse, so it is claimed.
            if (Int32.TryParse(reader.ReadToEnd(), out var fileProcessId) && IsOtherInstanceOfCurrentProcessRunningWithProcessId(fileProcessId))
            {
                return false;
            }
        }

        // Truncation matters when the new id is shorter: old text 123456 overwritten with 789
        // would otherwise read 789456. SetLength(0) also moves the position, which the reader left
        // at the end, back to the start.
        stream.SetLength(0);
        // Disposing the writer at method exit flushes the id and closes the underlying stream.
        using var writer = new StreamWriter(stream, Encoding.UTF8);
        writer.Write(Environment.ProcessId.ToString());
        return true;
    }

    /// <summary>
    /// Called only from PostStop, whose catch absorbs any error other than a missing file.
    /// </summary>
    private void DeleteFile(string filePath)
    {
        try
        {
            _file.Delete(filePath);
        }
        catch (FileNotFoundException)
        {
            _logger.Debug("File not fiound when trying to delete " + filePath);
        }
    }

    /// <summary>
    /// Leaves an existing file untouched. Otherwise it creates the directory and an empty file, and
    /// disposes the handle at once so the following WriteAllText can open the file.
    /// </summary>
    private void CreateFile(string filePath)
    {
        if (_file.Exists(filePath))
        {
            _logger.Debug("File already exists when trying to create " + filePath);
            return;
        }
        var directory = Path.GetDirectoryName(filePath);
        if (directory != null && !_fileSystem.Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        
        using var _ = _file.Create(filePath);
    }

    private void SendFileChangeMessage(string filePath)
    {
        _logger.Debug("Some changes occurred in lock file " + filePath);
        // Telling through _self puts the event in the mailbox, so file changes are handled one
        // message at a time alongside requests.
        _self.Tell(new LockFileChanged(filePath));

    }
    /// <summary>
    /// The watcher is disposed first so that no new events arrive. Errors are swallowed so
    /// base.PostStop still runs.
    /// </summary>
    protected override void PostStop()
    {
        try
        {
            _watcher?.Dispose();

            // Deletion needs all three conditions, so an instance that lost ownership to another
            // instance never removes that instance's file.
            if (!IsRestarting && hasLockFileOwnership && _lockFilePath != null)
            {
                DeleteFile(_lockFilePath);
            }
        }
        catch
        {
            
        }
        

        base.PostStop();
    }

    /// <summary>
    /// IsRestarting must be set before base.PreRestart, because that call runs PostStop. Unstash
    /// puts the oldest stashed message back in the mailbox for the new instance.
    /// </summary>
    protected override void PreRestart(Exception reason, Object message)
    {
        IsRestarting = true;
        Stash.Unstash();

        _logger.Error(reason, "Actor Going To Restart");

        base.PreRestart(reason, message);
    }

    public static Props GetProps(ActorSystem actorySystem)
    {
        return DependencyResolver.For(actorySystem).Props<Worker>();
    }
}
