/*
 * One path's outcome within that batch; Type and Error are optional, Path and Exists must be set.
 */
using System;

namespace Quanero.SystemIOBridge.Contracts.Models;

public record PathExistsResult
{
    public required string Path { get; init; }
    public required bool Exists { get; init; }
    public string? Type { get; init; }
    public ErrorInfo? Error { get; init; }
}
