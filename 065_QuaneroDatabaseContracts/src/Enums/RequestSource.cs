/*
 * Origin of a font request. MissingFonts through BulkActionUI are fixed at one to nine, so the
 * default zero matches no member. API and the members after it continue implicitly from ten,
 * ending with UserUploadFontFile at thirty-three.
 */
namespace Quanero.Database.Contracts.Enums;

public enum RequestSource
{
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
    External,
    FontActivation,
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
    UnifiedCloudAgent,
    Unknown,
    UserActivateOrSync,
    UserCleanup,
    UserDeactivateAll,
    UserUploadFontFile,

    // Other spellings, after the members above so they don't reset the implicit numbering.
    BulkActionUi = BulkActionUI,
    /// <summary>
    /// Equal to PerformanceBudget at seven, so the two names cannot be told apart at run time.
    /// </summary>
    FontBudgetDeactivationService = PerformanceBudget,
    Ui = UI,
}
