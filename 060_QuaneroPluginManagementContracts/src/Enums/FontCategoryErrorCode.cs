namespace Quanero.PluginManagement.Contracts.Enums;

/// <summary>
/// Error codes for a single font categorization error.
/// </summary>
public enum FontCategoryErrorCode
{
    /// <summary>
    /// Values are implicit, counting up from 0, so inserting or reordering members changes the
    /// number of every later member.
    /// </summary>
    AllFontsMissingMd5,
    DatabaseQueryFailed,
    ActivationQueueFailed,
    ActivationTimeout,
    FontSyncUnavailable,
    SeparationLogicFailed,
    ConflictResolutionFailed,
    UnexpectedError,
    NoFontsToActivate,
    ActivationBridgeError,
    ActivationError,
    InternalProcessingError,
    ProcessingError,
    ServicesDown,
    TechnicalIssue,
    Other
}
