/*
 * Pairs an app id with a version for requests, and reports an operation's overall flag plus one
 * result per handled item, each with its own success flag, optional paths and error.
 */
using System;
using System.Collections.Generic;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record PluginAppTarget
{
    public required string AppId { get; init; }
    public required int Version { get; init; }
}

public record PluginOperationResponse
{
    public required bool Success { get; init; }
    public string? ErrorMessage { get; init; }
    public required List<PluginOperationResult> Results { get; init; }
}

public record PluginOperationResult
{
    public required string ItemType { get; init; }
    public required string AppId { get; init; }
    /// <summary>
    /// Unlike the target's required Version, this is optional and stays 0 when not set.
    /// </summary>
    public int Version { get; init; }
    public required bool Success { get; init; }
    public string? Source { get; init; }
    public string? Destination { get; init; }
    public string? Path { get; init; }
    public ErrorInfo? Error { get; init; }
}
