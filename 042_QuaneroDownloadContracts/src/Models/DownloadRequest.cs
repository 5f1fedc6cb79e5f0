using Quanero.Download.Contracts.Enums;
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Download.Contracts.Models;

public class DownloadRequest
{
    /// <summary>
    ///     The URL to download from
    /// </summary>
    public required string DownloadUrl { get; init; }

    /// <summary>
    ///     The destination directory to download to
    /// </summary>
    public required string DestinationPath { get; init; }

    /// <summary>
    ///     The optional destination file with extensions
    /// </summary>
    public string? FileName { get; init; }

    /// <summary>
    ///     The optional expectedChecksum to check
    /// </summary>
    public string? ExpectedCheckSum { get; init; }

    // Optional
    public HashAlgorithm ChecksumAlgo { get; init; }

    /// <summary>
    /// Defaults to Overwrite, so an existing file at the target is replaced unless the caller picks
    /// another strategy.
    /// </summary>
    public FileConflictResolution ConflictResolution { get; init; } =
        FileConflictResolution.Overwrite;

    public string? ClientName { get; init; }

    /// <summary>
    /// With None, the download cannot be cancelled.
    /// </summary>
    public CancellationToken Token { get; init; } = CancellationToken.None;

    /// <summary>
    /// Caps how many numbered names are tried when a unique file name is needed.
    /// </summary>
    public int MaxUniqueFileAttempts { get; init; } = 10;
}
