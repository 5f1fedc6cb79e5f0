/*
 * Message records for reading, clearing and setting an app's deprecated-and-blocked state, with
 * separate responses for mutations and reads.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// Carries no data, so any two instances compare equal under record equality.
/// </summary>
public sealed record ZeroMqGetAppDeprecatedBlockedRequest;

public sealed record ZeroMqClearAppDeprecatedBlockedRequest;

public sealed record ZeroMqSetAppDeprecatedBlockedRequest(
    bool AppDeprecatedAndBlocked,
    string BlockedAtAppVersion
);

public sealed record AppDeprecatedBlockedZmqMutationResponse(
    bool Success,
    string? ErrorMessage = null
);

/// <summary>
/// BlockedAtAppVersion may be null here, unlike in the set request, and ErrorMessage defaults to
/// null.
/// </summary>
public sealed record AppDeprecatedBlockedZmqGetResponse(
    bool Success,
    bool AppDeprecatedAndBlocked,
    string? BlockedAtAppVersion,
    string? ErrorMessage = null
);
