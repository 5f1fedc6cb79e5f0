namespace Quanero.Download.Contracts.Enums;

/// <summary>
/// Strategy for handling file conflicts during download
/// </summary>
public enum FileConflictResolution
{
    /// <summary>
    /// Uses existing file if exists, otherwise use provide new filename
    /// </summary>
    UseExistingOrMakeUnique = 1,

    /// <summary>
    /// Automatically rename to make it unique (adds _1, _2, etc.)
    /// </summary>
    MakeUnique = 2,

    /// <summary>
    /// Overwrite existing file without warning
    /// </summary>
    Overwrite = 3,

    /// <summary>
    /// Throw error if file exists
    /// </summary>
    ThrowError = 4,

    // Names the callers use for the same strategies.
    Skip = UseExistingOrMakeUnique,
    Rename = MakeUnique,
    Fail = ThrowError
}
