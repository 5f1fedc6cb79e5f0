/*
 * Client details serialised by Newtonsoft.Json under the listed JSON names. Lang, Email and OrgId
 * are optional.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Quanero.AuthManager.Contracts.Models;

public sealed record AuthorizationClientInfo
{
    [JsonProperty("xClientVersion")]
    public required string ClientVersion { get; init; }

    [JsonProperty("xClientType")]
    public required string ClientType { get; init; }

    [JsonProperty("xTrayVersion")]
    public required string TrayVersion { get; init; }

    [JsonProperty("flow")]
    public required string Flow { get; init; }

    [JsonProperty("machineId")]
    public required string MachineId { get; init; }

    [JsonProperty("machineName")]
    public required string MachineName { get; init; }

    [JsonProperty("ui_locales")]
    public string? Lang { get; init; }

    [JsonProperty("email")]
    public string? Email { get; init; }

    [JsonProperty("org_id")]
    public string? OrgId { get; init; }
    
    /// <summary>
    /// Has no JsonProperty, so it serialises under its own name. Each new instance gets a fresh
    /// GUID unless one is set, which makes otherwise equal records compare unequal.
    /// </summary>
    public string RandomId { get; init; } = Guid.NewGuid().ToString();
}
