/*
 * Outcome of a download: success flag, optional version, release note, error text and policy.
 */
namespace Quanero.ConnectUpdater.Models;

public sealed record DownloadCompleteNotification(
    bool Success,
    string? Version,
    string? ReleaseNote,
    string? ErrorMessage,
    bool AdminAllowed,
    DeprecatingPolicy? DeprecatingPolicy);
