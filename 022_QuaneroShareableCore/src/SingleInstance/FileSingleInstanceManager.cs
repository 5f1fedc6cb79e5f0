/*
 * Keeps a single running instance per lock name with a lock file holding the owner's process id,
 * in a per-user or machine-wide folder. Acquire checks for a live owner, writes its own id under
 * an exclusive handle, and starts a watcher that reclaims the file if it is deleted, changed or
 * renamed while held. Release stops the watcher and deletes the file; Dispose calls Release. A
 * file naming a dead process, or content that cannot be parsed, counts as free.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Abstractions;
using System.Text;
using System.Threading;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;

namespace Quanero.Shareable.Core.SingleInstance;

public sealed class FileSingleInstanceManager : ISingleInstanceManager
{
    private readonly IFileSystem _fileSystem;
    private readonly IApplicationPathHelper _applicationPathHelper;
    private readonly IProcessHelper _processHelper;

    /// <summary>
    /// Serialises Acquire and Release on this instance; the watcher callback does not take it.
    /// </summary>
    private readonly Lock _lock = new();
    /// <summary>
    /// Holds the path while the lock is held; Release clears it, and the watcher callback reads it.
    /// </summary>
    private string? _lockFilePath;
    private IFileSystemWatcher? _watcher;

    public FileSingleInstanceManager(
        IFileSystem fileSystem,
        IApplicationPathHelper applicationPathHelper,
        IProcessHelper processHelper)
    {
        _fileSystem = fileSystem;
        _applicationPathHelper = applicationPathHelper;
        _processHelper = processHelper;
    }

    public bool IsLockHeld { get; private set; }

    /// <summary>
    /// Takes no lock and writes nothing. A missing file, unreadable or empty content, or this
    /// process's own id reports no other instance; otherwise the result depends on whether that id
    /// names a live process.
    /// </summary>
    public SingleInstanceResult Check(SingleInstanceOptions options)
    {
        var filePath = GetLockFilePath(options);
        if (!_fileSystem.File.Exists(filePath))
            return new SingleInstanceResult { IsOtherInstanceRunning = false };

        var existingPid = ReadProcessId(filePath);
        if (existingPid is null)
            return new SingleInstanceResult { IsOtherInstanceRunning = false };

        if (existingPid is not null &&
            existingPid == _processHelper.GetCurrentProcess().Id)
            return new SingleInstanceResult { IsOtherInstanceRunning = false };

        var isRunning = IsProcessRunning(existingPid.Value);

        return new SingleInstanceResult
        {
            IsOtherInstanceRunning = isRunning,
        };
    }

    public SingleInstanceResult Acquire(SingleInstanceOptions options)
    {
        using var scope = _lock.EnterScope();
        // A second Acquire without a Release is refused with an error rather than treated as
        // success.
        if (IsLockHeld)
            return new SingleInstanceResult
            {
                IsOtherInstanceRunning = false,
                IsLockAcquired = false,
                Error = new InvalidOperationException(
                    "Lock is already held by this manager instance. Call Release() before acquiring again.")
            };

        // A quick check before the file is opened. The deciding test is repeated under the
        // exclusive handle in TryWriteLockFile, since another process may claim the file between
        // the two.
        var checkResult = Check(options);
        if (checkResult.IsOtherInstanceRunning)
            return new SingleInstanceResult
            {
                IsOtherInstanceRunning = true,
                IsLockAcquired = false,
                Error = new InvalidOperationException("Another instance is already running.")
            };

        try
        {
            _lockFilePath = GetLockFilePath(options);
            // False means a live process's id was in the file when it was opened exclusively; the
            // path is cleared because this instance does not own that file.
            if (!TryWriteLockFile(_lockFilePath))
            {
                _lockFilePath = null;
                return new SingleInstanceResult
                {
                    IsOtherInstanceRunning = true,
                    IsLockAcquired = false,
                    Error = new InvalidOperationException("Another instance is already running.")
                };
            }
            // The watcher callback ignores events until IsLockHeld is set on the next line.
            StartWatching(_lockFilePath);
            IsLockHeld = true;

            return new SingleInstanceResult
            {
                IsOtherInstanceRunning = false,
                IsLockAcquired = true
            };
        }
        catch (Exception ex)
        {
            // Any IO or watcher failure is returned as an error rather than thrown, including a
            // sharing violation when another process has the file open; IsLockHeld stays false.
            return new SingleInstanceResult
            {
                IsOtherInstanceRunning = false,
                IsLockAcquired = false,
                Error = ex
            };
        }
    }

    public void Release()
    {
        // The watcher is disposed first so that deleting the file does not trigger the callback
        // and recreate the file.
        using var scope = _lock.EnterScope();
        _watcher?.Dispose();
        _watcher = null;

        if (_lockFilePath is not null && IsLockHeld)
        {
            try
            {
                // Deletion errors are swallowed and the state is reset anyway; a leftover file
                // holding this id is later treated as free once this process has exited.
                _fileSystem.File.Delete(_lockFilePath);
            }
            catch
            {
                // Ignore file deletion errors
            }
        }

        _lockFilePath = null;
        IsLockHeld = false;
    }

    public void Dispose()
    {
        Release();
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// E.g. GlobalMachine scope with service "Svc" and no mode gives Svc_SingleInstance.lock in the
    /// ProgramData app folder.
    /// </summary>
    private string GetLockFilePath(SingleInstanceOptions options)
    {
        var basePath = GetBasePath(options.Scope);
        var resourceName = ResourceNameBuilder.Build(options);
        return Path.Combine(basePath, resourceName + ".lock");
    }

    /// <summary>
    /// Any scope other than these two values throws.
    /// </summary>
    private string GetBasePath(InstanceScope scope)
    {
        return scope switch
        {
            InstanceScope.SessionLocal => _applicationPathHelper.GetFolder(ApplicationFolder.CurrentUserLocalApp),
            InstanceScope.GlobalMachine => _applicationPathHelper.GetFolder(ApplicationFolder.ProgramDataApp),
            _ => throw new ArgumentOutOfRangeException(nameof(scope), scope, null)
        };
    }

    private int? ReadProcessId(string filePath)
    {
        try
        {
            var content = _fileSystem.File.ReadAllText(filePath, Encoding.UTF8);
            // Empty content gives null; text such as "abc" makes the parse throw, and the catch
            // turns that into null too.
            return string.IsNullOrEmpty(content) ? null : int.Parse(content, CultureInfo.InvariantCulture);
        }
        catch
        {
            // Ignore file reading errors
        }

        return null;
    }

    /// <summary>
    /// Used only by the watcher callback to reclaim the file; it overwrites without the live-owner
    /// test that TryWriteLockFile makes.
    /// </summary>
    private void WriteLockFile(string filePath)
    {
        var directory = Path.GetDirectoryName(filePath);
        if (directory is not null && !_fileSystem.Directory.Exists(directory))
        {
            _fileSystem.Directory.CreateDirectory(directory);
        }

        var processId = Environment.ProcessId;
        _fileSystem.File.WriteAllText(filePath, processId.ToString(CultureInfo.InvariantCulture), Encoding.UTF8);
    }

    /// <summary>
    /// Reads and writes the lock file under one handle opened with FileShare.None, so no other
    /// process can read or write between the read and the write. Returns false if the file holds
    /// the id of another live process.
    /// </summary>
    private bool TryWriteLockFile(string filePath)
    {
        var directory = Path.GetDirectoryName(filePath);
        if (directory is not null && !_fileSystem.Directory.Exists(directory))
        {
            _fileSystem.Directory.CreateDirectory(directory);
        }

        // OpenOrCreate keeps any existing content, so the previous owner's id can be read before
        // it is overwritten.
        using var stream = _fileSystem.FileStream.New(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
        string content;
        // leaveOpen keeps the stream usable for the write after the reader is disposed.
        using (var reader = new StreamReader(stream, Encoding.UTF8, detectEncodingFromByteOrderMarks: true, bufferSize: -1, leaveOpen: true))
        {
            content = reader.ReadToEnd();
        }

        var processId = Environment.ProcessId;
        // Content that does not parse, this process's own id or the id of an exited process all
        // fall through to the overwrite; e.g. a file left holding "4120" by a dead process is
        // reclaimed.
        if (int.TryParse(content, NumberStyles.Integer, CultureInfo.InvariantCulture, out var existingPid) &&
            existingPid != processId && IsProcessRunning(existingPid))
            return false;

        // Truncate and rewind so a shorter id leaves no trailing digits; e.g. writing "87" over
        // "12345" must not give "87345".
        stream.SetLength(0);
        stream.Position = 0;
        // Disposing the writer flushes the id and also closes the underlying stream.
        using var writer = new StreamWriter(stream, Encoding.UTF8);
        writer.Write(processId.ToString(CultureInfo.InvariantCulture));
        return true;
    }

    private void StartWatching(string filePath)
    {
        var directory = Path.GetDirectoryName(filePath);
        var filename = Path.GetFileName(filePath);
        if (directory is null)
            return;

        // Watches only the lock file's name inside its folder; all three events lead to the same
        // reclaim check.
        _watcher = _fileSystem.FileSystemWatcher.New(directory, filename);
        _watcher.Deleted += (_, _) => OnLockFileChanged();
        _watcher.Renamed += (_, _) => OnLockFileChanged();
        _watcher.Changed += (_, _) => OnLockFileChanged();
        _watcher.EnableRaisingEvents = true;
    }

    /// <summary>
    /// Runs on a watcher thread without taking _lock. A changed, renamed or deleted file is
    /// rewritten with this process id unless it holds the id of another live process. The rewrite
    /// raises Changed again, but the file then holds our id, so the cycle stops.
    /// </summary>
    private void OnLockFileChanged()
    {
        if (!IsLockHeld || _lockFilePath is null)
            return;

        var filePid = ReadProcessId(_lockFilePath);
        var currentPid = Environment.ProcessId;

        // E.g. a deleted file reads as null and is rewritten, while a file that now holds the id
        // of another live process is left untouched.
        if (filePid != currentPid && (filePid is null || !IsProcessRunning(filePid.Value)))
        {
            // Lock file was removed or left by an exited process, re-write to reclaim
            try
            {
                WriteLockFile(_lockFilePath);
            }
            catch
            {
                // Ignore file writing errors
            }
        }
    }

    /// <summary>
    /// Any lookup failure, such as no process with that id, counts as not running.
    /// </summary>
    private bool IsProcessRunning(int processId)
    {
        try
        {
            var process = _processHelper.GetProcessById(processId);
            return !process.HasExited;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
