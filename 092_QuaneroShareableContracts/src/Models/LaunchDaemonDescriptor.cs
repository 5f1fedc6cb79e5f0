using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Contracts.Models;

/// <summary>
/// Represents a launchd service installed in Library/LaunchDaemons.
/// </summary>
public sealed record LaunchDaemonDescriptor : ILaunchdServiceDescriptor
{
    /// <summary>
    /// Display name for the daemon (usually bundle identifier or label).
    /// </summary>
    public required string Label { get; init; }

    /// <summary>
    /// Full path to the installed plist file.
    /// </summary>
    public required string PlistPath { get; init; }

    /// <summary>
    /// Always <see cref="LaunchdServiceScope.System"/> for daemons.
    /// </summary>
    public LaunchdServiceScope Scope => LaunchdServiceScope.System;
}
