/*
 * Starts a login with settings that are all optional; Newtonsoft.Json reads and writes OrgId under
 * the JSON name targetOrgId, and OrgId defaults to null when not given.
 */
using Quanero.Shareable.Contracts.Messages;
using Newtonsoft.Json;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqStartLoginRequest(
    int? CodeChallengeExpirySeconds,
    bool? OpenBrowser,
    string? XTrayVersion,
    string? Lang,
    [property: JsonProperty("targetOrgId")] string? OrgId = null);
