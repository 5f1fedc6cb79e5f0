/*
 * Keeps a single running instance per name with a named OS mutex, prefixed Local\ for session
 * scope and Global\ otherwise. Check only probes whether the name exists. Acquire creates the
 * mutex with initial ownership, keeps the handle while the lock is held, and reports another
 * instance when ownership is not granted. Release frees and disposes the handle, and Dispose calls
 * Release.
 */
using System;
using System.Threading;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;

namespace Quanero.Shareable.Core.SingleInstance;

public sealed class MutexSingleInstanceManager : ISingleInstanceManager
{
    private readonly IMutexWrapper _mutexWrapper;
    private const string LocalPrefix = @"Local\";
    private const string GlobalPrefix = @"Global\";

    private readonly Lock _lock = new();
    private IMutexHandle? _mutexHandle;

    public MutexSingleInstanceManager(IMutexWrapper mutexWrapper)
    {
        _mutexWrapper = mutexWrapper;
    }

    public bool IsLockHeld { get; private set; }

    public SingleInstanceResult Check(SingleInstanceOptions options)
    {
        var mutexName = GetMutexName(options);
        try
        {
            // Existence alone counts as another instance, even if the mutex belongs to this
            // process; the probe handle is disposed at once so this check keeps no reference to
            // it.
            if (_mutexWrapper.TryOpenExisting(mutexName, out var existingMutex))
            {
                existingMutex?.Dispose();
                return new SingleInstanceResult
                {
                    IsOtherInstanceRunning = true,
                    IsLockAcquired = false
                };
            }

            return new SingleInstanceResult
            {
                IsOtherInstanceRunning = false,
                IsLockAcquired = false
            };
        }
        catch (Exception ex)
        {
            // Probe errors are returned in Error with IsOtherInstanceRunning false, so callers
            // must look at Error to tell a failure from a free name.
            return new SingleInstanceResult
            {
                IsOtherInstanceRunning = false,
                IsLockAcquired = false,
                Error = ex
            };
        }
    }

    public SingleInstanceResult Acquire(SingleInstanceOptions options)
    {
        using var scope = _lock.EnterScope();

        if (IsLockHeld)
            return new SingleInstanceResult
            {
                IsOtherInstanceRunning = false,
                IsLockAcquired = false,
                Error = new InvalidOperationException(
                    "Lock is already held by this manager instance. Call Release() before acquiring again.")
            };

        try
        {
            var mutexName = GetMutexName(options);
            _mutexHandle = _mutexWrapper.Create(true, mutexName, out var lockAcquired);

            // A refused lock is reported as another instance; the handle is disposed and cleared
            // so this manager keeps no reference to the mutex.
            if (!lockAcquired)
            {
                _mutexHandle.Dispose();
                _mutexHandle = null;

                return new SingleInstanceResult
                {
                    IsOtherInstanceRunning = true,
                    IsLockAcquired = false,
                    Error = new InvalidOperationException("Another instance is already running.")
                };
            }

            // The handle stays open while held, so the named mutex stays visible to Check and
            // Acquire in other processes.
            IsLockHeld = true;
            return new SingleInstanceResult
            {
                IsOtherInstanceRunning = false,
                IsLockAcquired = true
            };
        }
        catch (Exception ex)
        {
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
        using var scope = _lock.EnterScope();
        // Nothing is released when Acquire never succeeded; the state below is reset either way.
        if (_mutexHandle is not null && IsLockHeld)
        {
            try
            {
                _mutexHandle.ReleaseMutex();
            }
            catch
            {
                // Mutex may not be owned by this thread/process
            }

            // Runs even when ReleaseMutex throws, so no handle survives a Release.
            _mutexHandle.Dispose();
        }

        _mutexHandle = null;
        IsLockHeld = false;
    }

    public void Dispose()
    {
        Release();
        GC.SuppressFinalize(this);
    }

    private static string GetMutexName(SingleInstanceOptions options)
    {
        // Any scope other than SessionLocal gets the Global\ prefix; e.g. session scope and
        // service "Svc" give Local\Svc_SingleInstance.
        var prefix = options.Scope == InstanceScope.SessionLocal
            ? LocalPrefix
            : GlobalPrefix;

        var resourceName = ResourceNameBuilder.Build(options);
        return prefix + resourceName;
    }
}
