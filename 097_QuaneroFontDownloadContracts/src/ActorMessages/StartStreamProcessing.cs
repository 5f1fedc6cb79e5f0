/*
 * Control messages to start and stop font downloading and to launch the stream for one lane; each
 * start or stop response carries an Exception that defaults to null.
 */
using Quanero.Database.Contracts.Enums;

namespace Quanero.FontDownload.Contracts.ActorMessages;

public class StartStreamProcessing
{
    public DownloadLane Lane { get; init; }
    /// <summary>
    /// Defaults to an empty array rather than null when the sender does not set it.
    /// </summary>
    public IReadOnlyList<DownloadLane> ImpactedLanes { get; init; } = Array.Empty<DownloadLane>();
    /// <summary>
    /// Defaults to None, so the stream cannot be cancelled through this message unless a token is
    /// supplied.
    /// </summary>
    public CancellationToken CancellationToken { get; init; } = CancellationToken.None;
}

public sealed class StartFontDownload {}

public sealed class StartFontDownloadResponse
{
    public Exception? Exception { get; init; }
}

public sealed class StopFontDownload {}

public sealed class StopFontDownloadResponse
{
    public Exception? Exception { get; init; }
}
