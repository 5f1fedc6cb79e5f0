/*
 * Builds variation hints (PostScript name with MD5, StyleId and Is3pf) from unified fonts and
 * sends them to a CRUD DB actor. BuildVariationHintsFromFonts makes the list, and
 * UpsertActivatedVariationHintsAsync filters it again, asks the actor to update, and rethrows any
 * exception carried in the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Contracts.Helpers;

/// <summary>
/// Builds and persists variation hint updates (PsName → FontMd5 / StyleId) after successful activation.
/// </summary>
public static class DocumentFontsDataVariationUpsertHelper
{
    /// <summary>
    /// Builds variation hint entries from unified fonts that resolved to local variations.
    /// </summary>
    public static List<DocumentFontsVariationHint> BuildVariationHintsFromFonts(IEnumerable<InternalFontData> fonts)
    {
        // Null MD5 or StyleId become empty strings and null Is3pf becomes false; a hint is kept
        // only when it has a PostScript name and at least one of MD5 or StyleId.
        return fonts
            .Where(font => !string.IsNullOrEmpty(font.PostScriptName))
            .Select(font => new DocumentFontsVariationHint
            {
                PsName = font.PostScriptName,
                FontMd5 = font.Md5 ?? string.Empty,
                StyleId = font.StyleId ?? string.Empty,
                Is3pf = font.Is3pf ?? false
            })
            .Where(hint => !string.IsNullOrEmpty(hint.FontMd5) || !string.IsNullOrEmpty(hint.StyleId))
            .ToList();
    }

    /// <summary>
    /// Persists activated variation hints to the CRUD DB child collection.
    /// </summary>
    public static async Task UpsertActivatedVariationHintsAsync(
        IActorRef crudDbActor,
        IReadOnlyList<DocumentFontsVariationHint> variationHints,
        TimeSpan? timeout = null)
    {
        if (variationHints.Count == 0)
        {
            return;
        }

        // Repeats the build filter for hints made elsewhere; if nothing remains, no message is
        // sent.
        var valid = variationHints
            .Where(h => !string.IsNullOrEmpty(h.PsName)
                && (!string.IsNullOrEmpty(h.FontMd5) || !string.IsNullOrEmpty(h.StyleId)))
            .ToList();
        if (valid.Count == 0)
        {
            return;
        }

        // Without a timeout argument the Ask waits five seconds before failing.
        var response = await crudDbActor
            .Ask<UpdateDocumentFontsVariationHintsByPsNamesResponse>(
                new UpdateDocumentFontsVariationHintsByPsNamesMessage(valid),
                timeout ?? TimeSpan.FromSeconds(5));

        if (response.Exception != null)
        {
            throw response.Exception;
        }
    }
}
