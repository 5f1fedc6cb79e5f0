/*
 * Declares an empty marker class and a read-only struct holding a plugin install response's
 * status, identifier, version and update status.
 */
namespace Quanero.Plugin.Messages;

internal class Initializing;

public readonly struct PluginInstallResponseDetail(
    string status,
    string pluginId,
    string version,
    string updateStatus)
{
    public string PluginId { get; } = pluginId;
    public string Version { get; } = version;
    public string Status { get; } = status;
    public string UpdateStatus { get; } = updateStatus;
}
