/*
 * Names target apps with versions and optionally panels; the install and uninstall records add no
 * members, yet record equality treats them as different types.
 */
using System.Collections.Generic;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record PluginOperationRequest
{
    public required List<PluginAppTarget> Apps { get; init; }
    public bool IncludePanels { get; init; }
}

public record PluginInstallRequest : PluginOperationRequest;

public record PluginUninstallRequest : PluginOperationRequest;
