using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Contracts.Models;

/// <summary>
/// Represents a launchd service installed in the user's Library/LaunchAgents.
/// </summary>
public sealed record LaunchAgentDescriptor : ILaunchdServiceDescriptor
{
    /// <summary>
    /// Display name for the agent (usually bundle identifier or label).
    /// </summary>
    public required string Label { get; init; }

    /// <summary>
    /// Full path to the installed plist file.
    /// </summary>
    public required string PlistPath { get; init; }

    /// <summary>
    /// Always <see cref="LaunchdServiceScope.User"/> for agents.
    /// </summary>
    public LaunchdServiceScope Scope => LaunchdServiceScope.User;
}
