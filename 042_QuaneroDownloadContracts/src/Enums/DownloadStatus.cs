namespace Quanero.Download.Contracts.Enums;

/// <summary>
/// Success is value 0 and so the default, which means an unset status reads as success.
/// </summary>
public enum DownloadStatus
{
    /// <summary>
    /// Process was successful
    /// </summary>
    Success,

    /// <summary>
    /// Process Failed
    /// </summary>
    Failed,

    /// <summary>
    /// Checksum failed
    /// </summary>
    InvalidChecksum,

    /// <summary>
    /// Operation has been cancelled
    /// </summary>
    Cancelled,

    /// <summary>
    /// Incorrect Input
    /// </summary>
    InvalidInput,

    // Names the callers use for the same states.
    Completed = Success,
    ChecksumFailed = InvalidChecksum,
    ValidationFailed = InvalidInput
}
