namespace Quanero.Database.Contracts.Enums;

public enum RequestSource
{
    /// <summary>
    /// Values start at 1, so the default value 0 matches no named member.
    /// </summary>
    MissingFonts = 1,
    UI = 2,
    Sync = 3,
    Eventual = 4,
    Cleanup = 5,
    ConflictResolution = 6,
    PerformanceBudget = 7,
    ConflictOverride = 8,
    BulkActionUI = 9,
    API,
    ActivityMonitor,
    AdminForceRequest,
    AdminRequest,
    AdobeActivationLicensing,
    BulkActionUi = BulkActionUI,
    External,
    FontActivation,
    FontBudgetDeactivationService = PerformanceBudget,
    FontSyncRetry,
    FontsDeltaSync,
    ImportedPdfDocument,
    MicrosoftLicensing,
    OfflineMode,
    OnCloseAll,
    Plugin,
    ProjectPanel,
    REST_DIRECT,
    Server,
    System,
    Ui = UI,
    UnifiedCloudAgent,
    Unknown,
    UserActivateOrSync,
    UserCleanup,
    UserDeactivateAll,
    UserUploadFontFile,
}
