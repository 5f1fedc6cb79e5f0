/*
 * Declares launchd calls that return a LaunchdOperationResult. Agents can be loaded and unloaded,
 * with the unload's userId optional, while daemons have only an unload here.
 */
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface ILaunchdServiceManager
{
    LaunchdOperationResult Load(LaunchAgentDescriptor service);

    LaunchdOperationResult UnloadForUser(LaunchAgentDescriptor service, string? userId = null);

    LaunchdOperationResult Unload(LaunchDaemonDescriptor service);
}
