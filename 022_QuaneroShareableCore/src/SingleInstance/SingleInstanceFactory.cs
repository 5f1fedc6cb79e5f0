/*
 * Chooses and builds a single-instance manager, using a named OS mutex on Windows and a lock file
 * on other platforms.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;

namespace Quanero.Shareable.Core.SingleInstance;

public class SingleInstanceFactory : ISingleInstanceFactory
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ISystemInfo _systemInfo;

    public SingleInstanceFactory(IServiceProvider serviceProvider, ISystemInfo systemInfo)
    {
        _serviceProvider = serviceProvider;
        _systemInfo = systemInfo;
    }

    public ISingleInstanceManager CreateManager(SingleInstanceStrategy strategy)
    {
        // ActivatorUtilities fills constructor parameters from the service provider, so the file
        // system, path, process and mutex helpers must be registered there; each call returns a
        // new manager.
        return strategy switch
        {
            SingleInstanceStrategy.File =>
                ActivatorUtilities.CreateInstance<FileSingleInstanceManager>(_serviceProvider),
            SingleInstanceStrategy.Mutex =>
                ActivatorUtilities.CreateInstance<MutexSingleInstanceManager>(_serviceProvider),
            _ => throw new ArgumentOutOfRangeException(nameof(strategy), strategy, "Unknown single instance strategy")
        };
    }

    public ISingleInstanceManager CreateDefaultManager()
    {
        // AkkaServiceBase gets its manager from this method, so Windows hosts use mutex locking
        // and every other platform value uses file locking.
        if (_systemInfo.Platform == Platform.Windows)
            return CreateManager(SingleInstanceStrategy.Mutex);

        return CreateManager(SingleInstanceStrategy.File);
    }
}
