/*
 * Maps JSON replies about font operations onto objects through Newtonsoft.Json attributes, and
 * defines the records used to subscribe actors to events and forward content to them. Each reply
 * type keeps its success flag as raw text and exposes a computed Success that compares that text
 * case-insensitively, so callers never parse the flag themselves. FontItem goes further and turns
 * its raw state and scope strings into enums, preferring the currentState and currentScope keys
 * over state and scope when they hold text. The counts and per-file results of a pattern
 * unregister, and the installed-font metadata, stay as plain values with no extra logic.
 */
using System;
using System.Collections.Generic;
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Enums;
using Newtonsoft.Json;

namespace Quanero.HelperServiceBridge.Contracts.ActorMessages;

/// <summary>
/// Response class for font activation/deactivation messages.
/// </summary>
public class FontActivationDeactivationResponse
{
    /// <summary>
    /// True only when SuccessString is "true" in any letter case, so "TRUE" passes while "yes", "1"
    /// or a missing "success" key give false; JsonIgnore keeps this computed value out of
    /// serialized output.
    /// </summary>
    [JsonIgnore]
    public bool Success => string.Equals(SuccessString, "true", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Stored as text rather than bool, and read only through Success.
    /// </summary>
    [JsonProperty("success")]
    public string SuccessString { get; set; } = string.Empty;
    /// <summary>
    /// Starts as an empty object, so Data.Results can be read without a null check when the reply
    /// has no "data" key; an explicit JSON null would still overwrite it.
    /// </summary>
    [JsonProperty("data")]
    public FontActivationDeactivationResponseData Data { get; set; } = new();
}

/// <summary>
/// Response class for font enable/disable messages.
/// </summary>
public class FontEnabledDisabledResponse
{
    [JsonIgnore]
    public bool Success => string.Equals(SuccessString, "true", StringComparison.OrdinalIgnoreCase);

    [JsonProperty("success")]
    public string SuccessString { get; set; } = string.Empty;

    /// <summary>
    /// Unlike the activation reply, "data" here is a flat array of FontItem with no "results"
    /// wrapper.
    /// </summary>
    [JsonProperty("data")]
    public List<FontItem> Data { get; set; } = new();
}

/// <summary>
/// Represents the data portion of a font activation or deactivation response.
/// </summary>
public class FontActivationDeactivationResponseData
{
    /// <summary>
    /// The collection expression gives an empty list, so a reply without "results" yields zero
    /// items rather than null.
    /// </summary>
    [JsonProperty("results")]
    public IList<FontItem> Results { get; set; } = [];
}

/// <summary>
/// Represents a single resulting item in the activation/deactivation response.
/// </summary>
public class FontItem
{
    [JsonProperty("path")]
    public string Path { get; set; } = string.Empty;

    [JsonProperty("message")]
    public string Message { get; set; } = string.Empty;

    [JsonProperty("state")]
    public string State { get; set; } = string.Empty;

    [JsonProperty("scope")]
    public string Scope { get; set; } = string.Empty;

    /// <summary>
    /// CurrentState reads this when it is not null or whitespace, otherwise State, lowercased; only
    /// "activated" gives Activated, and anything else, including both being empty, gives
    /// Deactivated. For example, currentState "ACTIVATED" with state "deactivated" yields
    /// Activated.
    /// </summary>
    [JsonProperty("currentState")]
    public string? CurrentStateRaw { get; set; }

    /// <summary>
    /// CurrentScope prefers this over Scope in the same way; "2" or "persistent" map to PERSISTENT,
    /// "3" or "session" to SESSION, and every other value to NONE. For example, a blank
    /// currentScope with scope "Session" yields SESSION.
    /// </summary>
    [JsonProperty("currentScope")]
    public string? ScopeRaw { get; set; }

    /// <summary>
    /// Strongly typed font activation state.
    /// </summary>
    [JsonIgnore]
    public FontActivationState CurrentState =>
        (!string.IsNullOrWhiteSpace(CurrentStateRaw) ? CurrentStateRaw : State)?.ToLowerInvariant() switch
        {
            "activated" => FontActivationState.Activated,
            "deactivated" => FontActivationState.Deactivated,
            _ => FontActivationState.Deactivated
        };

    /// <summary>
    /// Strongly typed font registration scope extracted from either currentScope or scope.
    /// Supports both numeric (2/3) and text (persistent/session/none) formats.
    /// </summary>
    [JsonIgnore]
    public FontRegistrationScope CurrentScope =>
        (!string.IsNullOrWhiteSpace(ScopeRaw) ? ScopeRaw : Scope)?.ToLowerInvariant() switch
        {
            "2" or "persistent" => FontRegistrationScope.PERSISTENT,
            "3" or "session" => FontRegistrationScope.SESSION,
            "none" => FontRegistrationScope.NONE,
            _ => FontRegistrationScope.NONE
        };
}

/// <summary>
/// Response for FontIOCore_UninstallAllFontsByPattern helper command.
/// </summary>
public class FontUnregisterAllByPatternResponse
{
    /// <summary>
    /// Named StatusString here but read the same way: Success below checks it for "true" in any
    /// case.
    /// </summary>
    [JsonProperty("success")]
    public string StatusString { get; set; } = string.Empty;

    /// <summary>
    /// No default instance, so a reply without "data" leaves this null and callers must check
    /// before reading Results or the counters.
    /// </summary>
    [JsonProperty("data")]
    public FontUnregisterAllByPatternData? Data { get; set; }

    [JsonProperty("message")]
    public string Message { get; set; } = string.Empty;

    [JsonIgnore]
    public bool Success => string.Equals(StatusString, "true", StringComparison.OrdinalIgnoreCase);
}

/// <summary>
/// Data portion of unregister-all-by-pattern response.
/// </summary>
public class FontUnregisterAllByPatternData
{
    [JsonProperty("results")]
    public IList<FontUnregisterAllByPatternItem> Results { get; set; } = [];

    /// <summary>
    /// Summary counters are taken as sent; nothing here recomputes them from Results.
    /// </summary>
    [JsonProperty("successful")]
    public int Successful { get; set; }

    [JsonProperty("failed")]
    public int Failed { get; set; }

    [JsonProperty("totalMatched")]
    public int TotalMatched { get; set; }

    [JsonProperty("totalScanned")]
    public int TotalScanned { get; set; }

    [JsonProperty("matchMode")]
    public string MatchMode { get; set; } = string.Empty;

    [JsonProperty("pattern")]
    public string Pattern { get; set; } = string.Empty;
}

/// <summary>
/// Individual per-file result in unregister-all-by-pattern response.
/// </summary>
public class FontUnregisterAllByPatternItem
{
    [JsonProperty("path")]
    public string Path { get; set; } = string.Empty;

    [JsonProperty("status")]
    public string Status { get; set; } = string.Empty;

    [JsonProperty("state")]
    public string State { get; set; } = string.Empty;

    /// <summary>
    /// Numeric scope paired with its text form in DetectedScopeName; the two are not cross-checked.
    /// </summary>
    [JsonProperty("detectedScope")]
    public int DetectedScope { get; set; }

    [JsonProperty("detectedScopeName")]
    public string DetectedScopeName { get; set; } = string.Empty;

    /// <summary>
    /// Nullable so that a missing or null "errorCode" stays distinct from a code of 0.
    /// </summary>
    [JsonProperty("errorCode")]
    public int? ErrorCode { get; set; }

    [JsonProperty("errorDetail")]
    public string? ErrorDetail { get; set; }

    [JsonProperty("message")]
    public string Message { get; set; } = string.Empty;

    /// <summary>
    /// Per-file success compares Status with "success", not "true" as the reply-level flags do;
    /// State is not consulted.
    /// </summary>
    [JsonIgnore]
    public bool Success => string.Equals(Status, "success", StringComparison.OrdinalIgnoreCase);
}

/// <summary>
/// Generic raw response returned by FontIOCore installed-fonts commands.
/// </summary>
public class InstalledFontsRawResponse
{
    [JsonProperty("success")]
    public string StatusString { get; set; } = string.Empty;

    /// <summary>
    /// Nullable with no default, so a failed reply without "data" leaves this null.
    /// </summary>
    [JsonProperty("data")]
    public List<InstalledFontRawItem>? Data { get; set; }

    [JsonProperty("message")]
    public string? Message { get; set; }

    /// <summary>
    /// Reported separately from Data and may be absent; it is not derived from Data.Count.
    /// </summary>
    [JsonProperty("total")]
    public int? Total { get; set; }

    /// <summary>
    /// Same rule as the other replies: "true" in any case, otherwise false.
    /// </summary>
    [JsonIgnore]
    public bool Success => string.Equals(StatusString, "true", StringComparison.OrdinalIgnoreCase);
}

/// <summary>
/// Raw FontIOCore font item as returned by IPC. Kept as unparsed strings to avoid
/// downstream enrichment logic depending on FontIOCore enum deserialization.
/// </summary>
public class InstalledFontRawItem
{
    /// <summary>
    /// Keys here are PascalCase, unlike the camelCase keys of the other reply types.
    /// </summary>
    [JsonProperty("Path")]
    public string Path { get; set; } = string.Empty;
    [JsonProperty("PsName")]
    public string PsName { get; set; } = string.Empty;
    [JsonProperty("FamilyName")]
    public string FamilyName { get; set; } = string.Empty;
    [JsonProperty("FontName")]
    public string FontName { get; set; } = string.Empty;
    [JsonProperty("Style")]
    public string Style { get; set; } = string.Empty;
    [JsonProperty("Width")]
    public string Width { get; set; } = string.Empty;
    [JsonProperty("Weight")]
    public string Weight { get; set; } = string.Empty;
    /// <summary>
    /// StyleIndex and Scope arrive as numbers, while Width, Weight, State and the other descriptive
    /// fields stay as text.
    /// </summary>
    [JsonProperty("StyleIndex")]
    public int StyleIndex { get; set; }
    [JsonProperty("Scope")]
    public int Scope { get; set; }
    [JsonProperty("Type")]
    public string Type { get; set; } = string.Empty;
    [JsonProperty("FontFormat")]
    public string FontFormat { get; set; } = string.Empty;
    [JsonProperty("GlyphCount")]
    public int GlyphCount { get; set; }
    [JsonProperty("IsVariable")]
    public bool IsVariable { get; set; }
    [JsonProperty("Source")]
    public string Source { get; set; } = string.Empty;
    [JsonProperty("FamilyId")]
    public string FamilyId { get; set; } = string.Empty;
    [JsonProperty("State")]
    public string State { get; set; } = string.Empty;
    [JsonProperty("ScopeName")]
    public string ScopeName { get; set; } = string.Empty;
    [JsonProperty("Languages")]
    public string Languages { get; set; } = string.Empty;
    [JsonProperty("Copyright")]
    public string Copyright { get; set; } = string.Empty;
    [JsonProperty("Manufacturer")]
    public string Manufacturer { get; set; } = string.Empty;
    [JsonProperty("Designer")]
    public string Designer { get; set; } = string.Empty;
    [JsonProperty("Version")]
    public string Version { get; set; } = string.Empty; 
}

/// <summary>
/// Immutable records used as actor messages; being records, two messages with equal fields compare
/// equal.
/// </summary>
public static class EventMessages
{
    /// <summary>
    /// Pairs an event type name with the actor that should receive it; UnSubscribeMessage carries
    /// the same pair.
    /// </summary>
    public sealed record SubscribeMessage(string EventType, IActorRef Subscriber);
    public sealed record UnSubscribeMessage(string EventType, IActorRef Subscriber);
    /// <summary>
    /// Wraps content of any type T with a message type name for forwarding to subscribers.
    /// </summary>
    public sealed record ForwardMessage<T>(string MessageType, T Content);
}
