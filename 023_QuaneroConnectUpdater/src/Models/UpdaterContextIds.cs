/*
 * Optional user and company identifiers paired with a flag saying whether they were obtained.
 */
namespace Quanero.ConnectUpdater.Models;

public sealed record UpdaterContextIds(
    string? UserId,
    string? CompanyId,
    bool Success);
