/*
 * Reports whether an update exists, with optional version, release note and deprecation policy.
 */
namespace Quanero.ConnectUpdater.Models;

public sealed record UpdateAvailableNotification(
    bool IsAvailable,
    string? Version,
    string? ReleaseNote,
    bool AdminAllowed,
    DeprecatingPolicy? DeprecatingPolicy);
