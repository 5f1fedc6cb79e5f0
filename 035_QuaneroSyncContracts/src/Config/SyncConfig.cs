using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Enums;

namespace Quanero.Sync.Contracts.Config;

/// <summary>
/// Init-only settings are fixed once built. RegistrationMethod, DownloadActivationType,
/// FontsRegistry, RegistrationFolder, DownloadFolders and AllowInstallFonts have setters and can
/// change later. Time units follow each name: FontSyncUnsyncRetryIntervalSeconds 300 is five
/// minutes, ScheduledDeltaSyncDefaultIntervalMinutes 180 is three hours, and the 30-minute
/// Pubnub-down interval syncs six times as often. ServerSyncPubnubMessageChannel is a composite
/// format string, so user "42" gives "MTC42". In FontProviderPriorities the lower number wins, and
/// keys match ignoring case, so "adobe" finds "Adobe". Adobe and User share priority 1, so this map
/// alone does not order those two.
/// </summary>
public class SyncConfig
{
    /// <summary>
    /// Stop font download process when receiving consecutive empty batches of this count
    /// </summary>
    public int MaxBlankMsgCountToStopStream { get; init; } = 3;

    /// <summary>
    /// Processing chunk size - the maximum number of records to load from database per batch
    /// </summary>
    public int BatchSize { get; init; } = 300;

    /// <summary>
    /// Ingestion batch size for server sync background worker - receiving messages in chunks
    /// </summary>
    public int ServerSyncIngestionBatchSize { get; init; } = 200;

    /// <summary>
    /// Milliseconds, so the default 1000 is one second.
    /// </summary>
    public int WaitTimeOutAfterBlankMsgMilliSeconds { get; init; } = 1000;

    public FontRegistrationMethod RegistrationMethod { get; set; } =
        OperatingSystem.IsWindows() ? FontRegistrationMethod.WindowsFontManager : FontRegistrationMethod.Manual;


    /// <summary>
    /// Defines which fonts should be activated after downloading:
    /// - BatchInclusive: Activate all fonts available in the current batch
    /// - LatestOnly: Activate only the latest version of each font
    /// </summary>
    public FontActivationScope ActivationScope { get; init; } = FontActivationScope.LatestOnly;

    /// <summary>
    /// System settings that determines whether the downloaded fonts are activated temporarily or permanently
    /// </summary>
    public ActivationType DownloadActivationType { get; set; } = ActivationType.Temporary;

    /// <summary>
    /// Enum to indicate where fonts are registered.
    /// UserFontsFolder - fonts are registered to user's local fonts folder.
    /// SystemFontRegistry - fonts are registered to system fonts registry.
    /// </summary>
    public FontRegistryScope FontsRegistry { get; set; } = FontRegistryScope.UserFontsFolder;

    /// <summary>
    /// No initializer, so this holds the enum's zero value until set.
    /// </summary>
    public FontRegistrationFolder RegistrationFolder { get; set; }
    /// <summary>
    /// The leading and trailing .* let "vallania" match anywhere in a path. This pattern has no
    /// inline (?i), unlike VallaniaFolderSearchPattern, so case handling depends on the options the
    /// caller matches with.
    /// </summary>
    public string VallaniaFontPathPattern { get; init; } = @".*vallania.*";

    //Regex pattern matching vallania anywhere, ignoring case
    public string VallaniaFolderSearchPattern { get; init; } = @"(?i).*vallania.*";

    /// <summary>
    /// Download folder paths - can be overridden in config file
    /// </summary>
    public List<string> DownloadFolders { get; set; } = [];

    /// <summary>
    /// Pubnub message channel pattern where {0} is replaced with userId
    /// </summary>
    public string ServerSyncPubnubMessageChannel { get; init; } = "MTC{0}";

    /// <summary>
    /// default interval between progress bar polling updates
    /// </summary>
    public int CleanupProgressPollingIntervalSeconds { get; init; } = 10;

    /// <summary>
    /// default interval between progress bar polling updates
    /// </summary>
    public int SyncProgressPollingIntervalSeconds { get; init; } = 10;

    /// <summary>
    /// Batch size for font sync/unsync processor - fonts processed per batch
    /// </summary>
    public int FontSyncUnsyncBatchSize { get; init; } = 50;

    /// <summary>
    /// Interval in seconds between font sync/unsync retries
    /// </summary>
    public int FontSyncUnsyncRetryIntervalSeconds { get; init; } = 300; // 5 minutes

    /// <summary>
    /// Maximum number of retries for a font sync/unsync request
    /// </summary>
    public int FontSyncUnsyncMaxRetryCount { get; init; } = 5;

    /// <summary>
    /// Interval in hours between DB retention cleanup runs
    /// </summary>
    public int DbRetentionCleanupIntervalHours { get; init; } = 12;

    /// <summary>
    /// Days to keep sync/unsync requests in Done/Cancelled status
    /// </summary>
    public int CompletedRequestRetentionDays { get; init; } = 1;

    /// <summary>
    /// Days to keep deactivated font records beyond FontMd5Scheduling.LastSyncDateTime
    /// </summary>
    public int DeactivatedRecordRetentionDays { get; init; } = 30;

    /// <summary>
    /// Hours between automatic resync attempts for fonts with HasBeenDownloaded = true.
    /// Resyncs only fonts where status = Pending and HasBeenDownloaded = true.
    /// During resync, the record goes through the normal flow:
    /// Pending → (timeout) → Activated → (MD5 mismatch) → Failed → pickup for retry → download completes → Activated
    /// </summary>
    public int FontSyncRetryIntervalHours { get; init; } = 2;

    /// <summary>
    /// Allow users to manually install downloaded fonts folder, differences between fonts registered through sync and manual installation:
    /// 1. fonts registered through sync will be automatically activated based on activation preference (temporary or permanent)
    /// 2. manually installed fonts won't be automatically activated and will be planned for Created activation and then activated
    /// based on the activation preference, if they were registered as temporary they will be deactivated on error or when user closes the app
    /// </summary>
    public bool AllowInstallFonts { get; set; } = true;

    /// <summary>
    /// Maximum number of automatic reconnection attempts before stopping (0 = unlimited)
    /// </summary>
    public int MaxStreamRestartAttempts { get; init; } = 3;

    /// <summary>
    /// Default interval in minutes between scheduled delta syncs (used when no Pubnub messages received)
    /// Scheduled delta syncs run independently of Pubnub streaming to fetch any missed changes
    /// </summary>
    public int ScheduledDeltaSyncDefaultIntervalMinutes { get; init; } = 180;

    /// <summary>
    /// Interval in minutes for scheduled delta syncs when Pubnub mode is Down
    /// More frequent syncs when real-time updates are unavailable to ensure fonts are kept up-to-date
    /// </summary>
    public int ScheduledDeltaSyncPubnubDownIntervalMinutes { get; init; } = 30;

    /// <summary>
    /// Provider priorities for font conflict resolution (lower number = higher priority)
    /// </summary>
    public Dictionary<string, int> FontProviderPriorities { get; init; } = new(StringComparer.OrdinalIgnoreCase)
    {
        { "System", 4 },
        { "Adobe", 1 },
        { "Vallania", 2 },
        { "User", 1 }
    };

    /// <summary>
    /// Interval in hours for eventual consistency job to check for font activation inconsistencies
    /// e.g., FontMd5Scheduling vs ActivationState inconsistencies
    /// </summary>
    public int EventualConsistencyIntervalHours { get; init; } = 5;

    /// <summary>
    /// Delay in minutes after a local font scan before eventual consistency job runs
    /// This allows time for the scan task to detect new fonts on disk
    /// </summary>
    public int EventualConsistencyAfterLocalScanDelayMinutes { get; init; } = 2;

    /// <summary>
    /// Interval in hours for system snapshot audit job
    /// Checks for system-level inconsistencies (deactivation + sync status)
    /// </summary>
    public int SystemSnapshotAuditIntervalHours { get; init; } = 2;
}
