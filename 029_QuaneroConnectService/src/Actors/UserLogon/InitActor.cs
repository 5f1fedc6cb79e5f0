/*
 * Runs the user-logon mode's single step. On receiving Init, the actor removes temporary font
 * entries from the current user's Windows Fonts registry key, then stops the application and
 * replies true to the sender. The cleanup is skipped on every other platform. Errors raised while
 * deleting are logged rather than rethrown, so the stop and the reply still happen. GetProps
 * builds the actor through Akka's dependency resolver, which supplies the constructor arguments.
 */
using System.Runtime.Versioning;
using Akka.Actor;
using Akka.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quanero.ConnectService.Actors.Messages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Actors.UserLogon;

public sealed class InitActor : QuaneroSupervisorInitActor
{
    private readonly ISystemInfo _systemInfo;
    private readonly IServiceProvider _serviceProvider;

    /// <summary>
    /// Anchored regex matched against value names; it selects names that start with .mt-temporary
    /// or .mt--temporary.
    /// </summary>
    private const string TemporaryFontRegistryValuePattern = @"^(\.mt-temporary|\.mt--temporary)";

    public InitActor(
        IHostApplicationLifetime appLifeTime,
        IActionActorWrapper actionActorWrapper,
        ISystemInfo systemInfo,
        IServiceProvider serviceProvider) : base(appLifeTime, actionActorWrapper)
    {
        _systemInfo = systemInfo;
        _serviceProvider = serviceProvider;

        Receive<Init>(HandleInit);
    }

    private void HandleInit(Init _)
    {
        Logger.Info("User logon mode: InitActor received Init.");
        TryDeleteTemporaryFontRegistryValues();

        // The reply is sent only after both the cleanup and the StopApplication call have run.
        StopApplication();
        Sender.Tell(true);
    }

    private void TryDeleteTemporaryFontRegistryValues()
    {
        // This guard keeps the Windows-only registry code from running on other platforms.
        if (_systemInfo.Platform != Platform.WINDOWS)
        {
            return;
        }

        DeleteTemporaryFontRegistryValues();
    }

    [SupportedOSPlatform("windows")]
    private void DeleteTemporaryFontRegistryValues()
    {
        var registryService = _serviceProvider.GetRequiredService<IRegistryService>();
        var fontsRegistryKey = registryService.GetUserRegistryKey() + @"\Software\Microsoft\Windows NT\CurrentVersion\Fonts";

        try
        {
            var results = registryService.DeleteKeys(
                fontsRegistryKey,
                TemporaryFontRegistryValuePattern,
                false);

            // Each result pairs a value path with an error, and a null error counts as deleted.
            // With three results of which one has an error, the log reports 2 removed and 1
            // failure.
            var deletedCount = results.Count(pair => pair.Value == null);
            var failedCount = results.Count - deletedCount;

            Logger.Info(
                "User logon: removed {0} registry value(s) under {1} ({2} failure(s)).",
                deletedCount,
                fontsRegistryKey,
                failedCount);

            foreach (var (path, error) in results.Where(p => p.Value is not null))
            {
                var exception = error!;
                Logger.Warning(exception, "User logon: failed to delete registry value {0}", path);
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "User logon: registry cleanup failed for {0}", fontsRegistryKey);
        }
    }

    public static Props GetProps(ActorSystem system)
    {
        return DependencyResolver.For(system).Props<InitActor>();
    }
}
