using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// Emitted by a font activation pipeline after the font has been activated and its MD5 captured.
/// Subscribers (QuaneroFontEventSource) react to record the font event and dispatch it to camelot.
/// </summary>
public sealed class FontActivationCompleted
{
    /// <summary>Originating ZeroMQ request context (UberId, ActivationId, etc.).</summary>
    public required ZeroMqRequestContext Context { get; init; }

    /// <summary>Fonts that were activated, with family/style names and MD5 hashes.</summary>
    public required IReadOnlyList<DocumentFontsVariationHint> ActivatedFonts { get; init; }

    /// <summary>Permanent or temporary activation.</summary>
    public ActivationType ActivationType { get; init; }

    /// <summary>Document where the activation occurred (empty for UI-only activations).</summary>
    public string DocumentPath { get; init; } = string.Empty;

    /// <summary>Document name (empty for UI-only activations).</summary>
    public string DocumentName { get; init; } = string.Empty;
}
