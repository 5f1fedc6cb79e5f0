/*
 * Records update outcomes: completion, or failure with a required reason. It also has a call to
 * establish an authenticated context. The version and timestamp arguments are optional strings.
 */
namespace Quanero.ConnectUpdater.Services;

public interface IAppUpdateAuditService
{
    Task EnsureAuthenticatedContextAsync(CancellationToken cancellationToken = default);

    Task TrackUpdateCompletedAsync(
        string? targetVersion = null,
        string? updateEnabledAt = null,
        CancellationToken cancellationToken = default);

    Task TrackUpdateFailedAsync(
        string failureReason,
        string? targetVersion = null,
        CancellationToken cancellationToken = default);
}
