/*
 * Declares one accessor per configuration section, each returning a typed options object from the
 * Configurations namespaces imported above, plus the locale setting as a plain string. Callers
 * depend only on this interface, so any implementation can decide where and how the settings are
 * read.
 */
using System.Runtime.CompilerServices;
using Quanero.Sharable.Common.DataModal.Configurations.Analytics;
using Quanero.Sharable.Common.DataModal.Configurations.Application;
using Quanero.Sharable.Common.DataModal.Configurations.Authentication;
using Quanero.Sharable.Common.DataModal.Configurations.ConsistencyWatcher;
using Quanero.Sharable.Common.DataModal.Configurations.Crypto;
using Quanero.Sharable.Common.DataModal.Configurations.Download;
using Quanero.Sharable.Common.DataModal.Configurations.FontIO;
using Quanero.Sharable.Common.DataModal.Configurations.Logger;
using Quanero.Sharable.Common.DataModal.Configurations.Network;
using Quanero.Sharable.Common.DataModal.Configurations.Public;
using Quanero.Sharable.Common.DataModal.Configurations.Pubnub;
using Quanero.Sharable.Common.DataModal.Configurations.ServiceRestart;
using Quanero.Sharable.Common.DataModal.Configurations.Sync;
using Quanero.Sharable.Common.DataModal.Configurations.SyncService;

namespace Quanero.Sharable.Common.Interface;

public interface IAppConfigManager
{
    PubnubConfigOptions GetPubnubConfigurationOption();
    /// <summary>
    /// Both this method and GetDecryptCryptoConfigurationOption return CryptoConfigOptions, so the
    /// compiler cannot catch a caller that picks the wrong one.
    /// </summary>
    CryptoConfigOptions GetCryptoConfigurationOption();
    ApplicationConfigOptions GetApplicationConfigOptions();
    AuthenticationConfigOptions GetAuthenticationConfigOptions();
    NetworkConfiguration GetNetworkConfigurationOptions();
    AnalyticsConfigOptions GetAnalyticsConfigOptions();
    CryptoConfigOptions GetDecryptCryptoConfigurationOption();
    ConsistencyWatcherConfigOptions GetConsistencyWatcherConfigOptions();
    SyncConfigOptions GetSyncConfigOptions();
    SyncServiceConfigOptions GetSyncServiceConfigOptions();
    FontIOConfigOptions GetFontIOConfigOptions();
    DownloaderConfigOptions GetDownloaderConfigOptions();
    /// <summary>
    /// Returns RestartConfigOptions, the same type IServiceRestartHelperFactory.Create takes, so
    /// this result can be passed straight to it.
    /// </summary>
    RestartConfigOptions GetNotificationRetryConfigOptions();
    PerformanceLogOptions GetPerformanceLogOptions();
    MfepCleanupConfigOptions GetMfepCleanupConfigOptions();
    ThinClientConfig GetThinClientConfigOptions();
    /// <summary>
    /// Unlike every other member here, the locale comes back as a bare string rather than an
    /// options type.
    /// </summary>
    string GetLocaleConfig();
}
