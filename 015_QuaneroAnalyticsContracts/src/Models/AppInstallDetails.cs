/*
 * Records an install's status, installation type and installer source, all required strings set at
 * initialization.
 */
namespace Quanero.Analytics.Contracts.Models;

public sealed record AppInstallDetails
{
    public required string InstallStatus { get; init; }

    public required string InstallationType { get; init; }

    public required string InstallerSource { get; init; }
}
