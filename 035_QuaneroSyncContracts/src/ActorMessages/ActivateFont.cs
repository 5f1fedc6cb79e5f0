/*
 * Defines an immutable font activation request message, where every property except FontMd5 can be
 * omitted and falls back to its initializer or the type default.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;

namespace Quanero.Sync.Contracts.ActorMessages;

public class ActivateFont
{
    /// <summary>
    /// Marked required, so an object initializer that leaves FontMd5 unset does not compile.
    /// </summary>
    public required string FontMd5 { get; init; }

    public string PsName { get; init; } = string.Empty;

    public string StyleId { get; init; } = string.Empty;

    public FontSource FontSource { get; init; } = FontSource.User;

    /// <summary>
    /// Each instance gets a fresh GUID string unless the sender supplies one, so two messages
    /// created separately never share an id by default.
    /// </summary>
    public string CorrelationId { get; init; } = Guid.NewGuid().ToString();

    public RequestSource Source { get; init; } = RequestSource.Unknown;

    public bool Is3pf { get; init; }

    public string UserId { get; init; }

    public string ActivationId { get; init; }

    public Dictionary<string, string> ActivationContext { get; init; } = ActivationContextHelper.Empty;

    public ActivationType ActivationType { get; init; }

    public ActivationContextUpdateMode ActivationContextUpdateMode { get; init; }
}
