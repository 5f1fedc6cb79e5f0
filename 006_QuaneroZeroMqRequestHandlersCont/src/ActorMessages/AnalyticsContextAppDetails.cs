/*
 * Immutable record of device, operating system, CPU and client app details. All ten properties are
 * required, so every object initializer must set each one.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record AnalyticsContextAppDetails
{
    public required string DeviceId { get; init; }
    public required string UniqueId { get; init; }
    public required string OperatingSystem { get; init; }
    public required string OsVersion { get; init; }
    public required string CpuArchitecture { get; init; }
    /// <summary>
    /// This is the only non-string member, so it always holds a value. For the strings, required
    /// only forces assignment and does not rule out empty values.
    /// </summary>
    public required bool IsAppleSilicon { get; init; }
    public required string ClientVersion { get; init; }
    public required string AppName { get; init; }
    public required string Platform { get; init; }
    public required string CpuType { get; init; }
}
