/*
 * Uninstall record where only the status must be set; the reason and source may stay null.
 */
namespace Quanero.Analytics.Contracts.Models;


public sealed record AppUninstallDetails
{
    public required string UninstallStatus { get; init; }
    public string? UninstallReason { get; init; }
    public string? UninstallerSource { get; init; }
}
