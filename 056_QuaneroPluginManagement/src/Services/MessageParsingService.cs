/*
 * Converts incoming ZeroMQ messages that carry JSON font-event payloads into plugin event models,
 * and turns internal or catalog font records into the API's FontItem shape. The parsing methods
 * copy the envelope fields (event type, sender, correlation id) from the message, then fill the
 * rest from the deserialized payload; AppId falls back to the sender id when the payload has none.
 * When parsing fails, the error is logged and a partly filled message is returned.
 * ExtractPluginMessageContext and DetectPluginType derive a correlation id and plugin type from an
 * already parsed message. The font conversions pick a display name by whether the font is
 * variable: variable fonts go through a family, metadata-name, PostScript-name fallback with
 * HTML-entity decoding, while static fonts use the metadata name or "Family Face".
 */
using System.Net;
using System.Text;
using System.Text.Json;
using Akka.Event;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Stateless service containing message parsing logic extracted from PluginManagementActor.
/// Handles parsing of ZeroMQ messages and conversion of internal data to API response formats.
/// </summary>
public static class MessageParsingService
{
    /// <summary>
    /// Used only when ParsePluginEventMessage deserializes; ParseAppEventMessage deserializes with
    /// default options instead.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new() { WriteIndented = true };

    /// <summary>
    /// Parses a ZeroMQ message into an app event message (AppActivateMessage, AppClosedMessage, AppDeactivateMessage).
    /// </summary>
    public static PluginEventMessage ParseAppEventMessage(
        ZeroMqMessageReceived msg,
        ILoggingAdapter logger)
    {
        // Stays null when Data is empty or the JSON is rejected. Every payload-derived field below
        // then becomes null and AppId becomes SenderId.
        FontEventPayload? fontEvent = null;
        if (!string.IsNullOrEmpty(msg.Data))
        {
            try
            {
                // Only JsonException is caught here. A payload of literal JSON null also leaves
                // fontEvent null, and the null-conditional reads below treat that like a missing
                // payload.
                fontEvent = JsonSerializer.Deserialize<FontEventPayload>(msg.Data);
            }
            catch (JsonException ex)
            {
                logger.Warning("Failed to parse app event payload: {0}", ex.Message);
            }
        }

        return new PluginEventMessage
        {
            EventType = msg.EventType,
            SenderId = msg.SenderId,
            CorrelationId = msg.CorrelationId,
            Timestamp = fontEvent?.Timestamp,
            AppVersion = fontEvent?.AppVersion,
            AppName = fontEvent?.AppName,
            AppId = fontEvent?.AppId ?? msg.SenderId, // Fallback to SenderId if AppId is missing
            PluginVersion = fontEvent?.PluginVersion
        };
    }

    /// <summary>
    /// Parses a ZeroMQ message into a PluginDocEventMessage with all font and document data.
    /// </summary>
    public static PluginDocEventMessage ParsePluginEventMessage(
        ZeroMqMessageReceived msg,
        ILoggingAdapter logger)
    {
        logger.Debug("ParsePluginEventMessage: EventType={0}, SenderId={1}, CorrelationId={2}",
            msg.EventType, msg.SenderId, msg.CorrelationId);

        // Only log data content at DEBUG level to avoid flooding hourly logs with font data
        if (logger.IsDebugEnabled)
        {
            logger.Debug("ParsePluginEventMessage Data: {0}", msg.Data ?? "(null)");
        }

        // Envelope fields are set before any parsing so that each early return below still carries
        // the event type, sender and correlation id.
        var pluginMessage = new PluginDocEventMessage
        {
            EventType = msg.EventType,
            SenderId = msg.SenderId,
            CorrelationId = msg.CorrelationId
        };

        try
        {
            if (string.IsNullOrEmpty(msg.Data))
            {
                logger.Warning("No data in message for parsing plugin event");
                return pluginMessage;
            }

            // A payload of literal JSON null returns null here, which is handled by the check
            // below rather than by the catch.
            var fontEvent = JsonSerializer.Deserialize<FontEventPayload>(msg.Data, _jsonOptions);
            if (fontEvent == null)
            {
                logger.Warning("Failed to deserialize message payload");
                return pluginMessage;
            }

            // Extract document info
            pluginMessage.DocumentPath = fontEvent.Path ?? fontEvent.DocumentPath ?? string.Empty;
            // Path and Name take precedence over DocumentPath and DocumentName. If both keys are
            // absent, the fields become empty strings, not null.
            pluginMessage.DocumentName = fontEvent.Name ?? fontEvent.DocumentName ?? string.Empty;

            // Base plugin message fields
            pluginMessage.Timestamp = fontEvent.Timestamp;
            pluginMessage.AppVersion = fontEvent.AppVersion;
            pluginMessage.AppName = fontEvent.AppName;
            // As in ParseAppEventMessage, the sender id stands in for a missing AppId.
            pluginMessage.AppId = fontEvent.AppId ?? msg.SenderId;
            pluginMessage.PluginVersion = fontEvent.PluginVersion;
            pluginMessage.TriggerAppCloseAfter = fontEvent.TriggerAppCloseAfter;

            // Extract fontData (new format) - directly from event
            if (fontEvent.FontData != null)
            {
                // FontData wins whenever it is present, even with empty lists. FontNames is read
                // only when FontData is null.
                pluginMessage.FontData = fontEvent.FontData;
                logger.Debug("Parsed fontData: Missing={0}, Total={1}",
                    fontEvent.FontData?.Missing?.Count ?? 0, fontEvent.FontData?.Total?.Count ?? 0);
            }
            // Fallback: extract fontNames (legacy format) - parse comma-separated
            else if (!string.IsNullOrEmpty(fontEvent.FontNames))
            {
                // For example, "Arial, , Helvetica " becomes ["Arial", "Helvetica"] because empty
                // entries are dropped and whitespace is trimmed. Missing and Total then share this
                // same list instance, so every legacy name counts as missing.
                var fontNamesList = fontEvent.FontNames
                    .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .ToList();
                pluginMessage.FontData = new PluginFontData { Missing = fontNamesList, Total = fontNamesList };
                logger.Debug("Parsed legacy fontNames format: {0} fonts", fontNamesList.Count);
            }

            return pluginMessage;
        }
        catch (Exception ex)
        {
            // Malformed JSON and any other failure end up here. The message is returned with
            // whatever fields were set before the exception was thrown.
            logger.Error(ex, "Error parsing plugin event message, CorrelationId: {CorrelationId}",
                msg.CorrelationId ?? "N/A");
            return pluginMessage;
        }
    }

    /// <summary>
    /// Extracts correlation ID, plugin type, document path, and missing fonts from a PluginDocEventMessage.
    /// </summary>
    public static (string CorrelationId, string SenderId, PluginType PluginType, string DocumentPath, List<string> MissingFonts) ExtractPluginMessageContext(
        PluginDocEventMessage pluginMessage,
        ILoggingAdapter logger)
    {
        // A new GUID is generated on each call when the message has none, so two calls on the same
        // id-less message yield different ids.
        var correlationId = pluginMessage.CorrelationId ?? Guid.NewGuid().ToString();
        var senderId = pluginMessage.SenderId;
        // DetectPluginType lower-cases the sender id, so SenderId must be non-null here.
        var pluginType = DetectPluginType(senderId, logger);
        logger.Info("Plugin detection: Type={0}, CorrelationId: {CorrelationId}", pluginType, correlationId);

        var documentPath = pluginMessage.DocumentPath;
        // A non-empty MissingFonts is returned as the same list instance the property gives. An
        // empty one is replaced by a fresh list.
        var missingFonts = pluginMessage.MissingFonts.Count > 0 ? pluginMessage.MissingFonts : new List<string>();

        return (correlationId, senderId, pluginType, documentPath, missingFonts);
    }

    /// <summary>
    /// Logs the parsed plugin message details at Debug/Info levels.
    /// </summary>
    public static void LogParsedPluginMessage(PluginDocEventMessage pluginMessage, ILoggingAdapter logger)
    {
        // Reads the counts of MissingFonts and TotalFonts, so both must be non-null.
        logger.Info("Parsed plugin event: EventType={0}, SenderId={1}, DocumentName={2}, MissingFonts={3}, TotalFonts={4}",
            pluginMessage.EventType, pluginMessage.SenderId, pluginMessage.DocumentName,
            pluginMessage.MissingFonts.Count, pluginMessage.TotalFonts.Count);

        logger.Debug("Plugin event details: CorrelationId={0}, DocumentPath={1}, Timestamp={2}",
            pluginMessage.CorrelationId ?? "null", pluginMessage.DocumentPath, pluginMessage.Timestamp ?? "null");

        // Joins the full font lists, which can be long for large documents, at Debug level only.
        logger.Debug("Missing Fonts: [{0}]", string.Join(", ", pluginMessage.MissingFonts));
        logger.Debug("Total Fonts: [{0}]", string.Join(", ", pluginMessage.TotalFonts));
    }

    /// <summary>
    /// Detects plugin type from sender ID string.
    /// </summary>
    public static PluginType DetectPluginType(string senderId, ILoggingAdapter logger)
    {
        // Matching ignores case, so "PhotoShop-2" and "photoshop-2" are treated the same.
        var senderLower = senderId.ToLowerInvariant();
        logger.Info("Lowercase sender ID: {0}", senderLower);

        // Checks run in this order and the first substring hit wins. For example, "acme-incopy"
        // yields InDesign, and an id containing both "photoshop" and "indesign" also yields
        // InDesign.
        if (senderLower.Contains("indesign") || senderLower.Contains("incopy"))
            return PluginType.InDesign;
        if (senderLower.Contains("photoshop"))
            return PluginType.Photoshop;
        if (senderLower.Contains("illustrator"))
            return PluginType.Illustrator;
        if (senderLower.Contains("aftereffects"))
        {
            logger.Info("AfterEffects plugin detected");
            return PluginType.AfterEffects;
        }
        // This is an exact match on the whole lower-cased id, not a substring test. "Pages"
        // matches, but "pages-plugin" falls through to Unknown, and all three names map to Pages.
        if (senderLower is "pages" or "numbers" or "keynotes")
            return PluginType.Pages; // Primary type for iWork apps

        return PluginType.Unknown;
    }

    /// <summary>
    /// Converts internal font data to API response format.
    /// </summary>
    public static Contracts.Models.FontItem ConvertToFontItem(InternalFontData font)
    {
        // Passing no logger skips the per-font display-name trace.
        return ConvertToFontItem(font, null);
    }

    /// <summary>
    /// Converts internal font data to API response format with optional logging.
    /// </summary>
    public static Contracts.Models.FontItem ConvertToFontItem(InternalFontData font, ILoggingAdapter? logger)
    {
        // For variable fonts, build the name from family, metadata name or PostScript name.
        // For static fonts, use InternalFontData.MetadataFontName or Family/Face.
        var displayName = font.IsVariable
            ? BuildVariableDisplayName(font.MetadataFontName, font.Family, font.PostScriptName)
            : ResolveStaticDisplayName(font);

        // Written at Info level once per font whenever a logger is supplied; ConvertToFontItems
        // passes its logger down for every font in the dictionary.
        logger?.Info(
            "[DISPLAY-NAME] PsName='{0}' IsVariable={1} Family='{2}' Face='{3}' MetadataName='{4}' → '{5}'",
            font.PostScriptName ?? "", font.IsVariable, font.Family ?? "", font.Face ?? "",
            font.MetadataFontName ?? "", displayName);

        // Null strings become "", GlyphCount becomes 0, Is3pf becomes false and Accesses becomes a
        // new empty list. ExpiryDate, VariationIdentifier, VersionSequence and OriginalPsName are
        // copied as they are.
        return new Contracts.Models.FontItem
        {
            PostScriptName = font.PostScriptName ?? "",
            Family = font.Family ?? "",
            Foundry = font.Foundry ?? "",
            Version = font.Version ?? "",
            Checksum = font.Checksum ?? "",
            FontSenseId = font.FontSenseId ?? "",
            Face = font.Face ?? "",
            DisplayName = displayName,
            Md5 = font.Md5 ?? "",
            ProjectId = font.ProjectId ?? "",
            FontType = font.FontType ?? "",
            ExpiryDate = font.ExpiryDate,
            Source = font.Source ?? "",
            FamilyId = font.FamilyId ?? "",
            StyleId = font.StyleId ?? "",
            IsUnavailable = font.IsUnavailable,
            PimId = font.PimId ?? "",
            GlyphCount = font.GlyphCount ?? 0,
            Variety = font.Variety ?? "",
            UpgradeNote = font.UpgradeNote ?? "",
            MaterialNumber = font.MaterialNumber ?? "",
            Channel = font.Channel ?? "",
            ActivationStateFromGraph = font.ActivationStateFromGraph ?? "",
            TypographicSubFamilyName = font.TypographicSubFamilyName ?? "",
            TypographyFamilyName = font.TypographyFamilyName ?? "",
            VariationIdentifier = font.VariationIdentifier,
            VersionSequence = font.VersionSequence,
            VariationRecordId = font.VariationRecordId ?? string.Empty,
            Accesses = font.Accesses ?? new List<string>(),
            IsAccessRequested = font.IsAccessRequested,
            Is3pf = font.Is3pf ?? false,
            IsVariable = font.IsVariable,
            OriginalPsName = font.OriginalPsName
        };
    }

    /// <summary>
    /// Converts dictionary of internal fonts to API response format list.
    /// </summary>
    public static List<Contracts.Models.FontItem> ConvertToFontItems(
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        return ConvertToFontItems(fontsByPostScriptName, null);
    }

    /// <summary>
    /// Converts dictionary of internal fonts to API response format list with optional logging.
    /// </summary>
    public static List<Contracts.Models.FontItem> ConvertToFontItems(
        Dictionary<string, InternalFontData> fontsByPostScriptName, ILoggingAdapter? logger)
    {
        // Output order follows the dictionary's Values enumeration. The keys themselves are not
        // read, so only each value's own fields reach the result.
        return fontsByPostScriptName.Values.Select(font => ConvertToFontItem(font, logger)).ToList();
    }

    /// <summary>
    /// Converts FontMetaData from catalog to API response format.
    /// </summary>
    public static Contracts.Models.FontItem ConvertMetaDataToFontItem(FontMetaData meta)
    {
        // A new detector is created for each call when the caller supplies none.
        return ConvertMetaDataToFontItem(meta, new VariableFontDetector());
    }

    /// <summary>
    /// Converts FontMetaData from catalog to API response format using the plugin's resolved variable-font detection.
    /// </summary>
    public static Contracts.Models.FontItem ConvertMetaDataToFontItem(
        FontMetaData meta,
        IVariableFontDetector variableFontDetector)
    {
        // The resolved flag drives both the display-name path and the IsVariable field below, so
        // the two always agree.
        var isVariable = ResolveIsVariableForCatalogMetadata(meta, variableFontDetector);
        var displayName = isVariable
            ? BuildVariableDisplayName(meta.StyleDisplayName, meta.FamilyName, meta.PsName)
            : ResolveStaticCatalogDisplayName(meta);

        // Checksum and ProjectId are always empty because FontMetaData supplies no value for them.
        // Source is written as text from the enum.
        return new Contracts.Models.FontItem
        {
            PostScriptName = meta.PsName ?? "",
            Family = meta.FamilyName ?? "",
            Foundry = meta.Foundry ?? "",
            Version = meta.Version ?? "",
            Checksum = "", // Not in FontMetaData
            FontSenseId = meta.FontSenseId ?? "",
            Face = meta.FontStyle ?? "", // Catalog uses FontStyle, plugin expects Face
            DisplayName = displayName,
            Md5 = meta.FontMd5 ?? "", // Catalog uses FontMd5, plugin expects Md5
            ProjectId = "", // Not in FontMetaData
            FontType = meta.FontFormat ?? "", // Catalog uses FontFormat, plugin expects FontType
            ExpiryDate = meta.ExpiryDate,
            Source = meta.Source switch { Database.Contracts.Enums.FontSource.Local => "Local", Database.Contracts.Enums.FontSource.Remote => "Remote", _ => meta.Source.ToString() },
            FamilyId = meta.FamilyId ?? "",
            StyleId = meta.StyleId ?? "",
            IsUnavailable = meta.IsUnavailable,
            PimId = meta.PimId ?? "",
            GlyphCount = meta.GlyphCount,
            Variety = meta.Variety ?? "",
            UpgradeNote = meta.UpgradeNote ?? "",
            MaterialNumber = meta.MaterialNumber ?? "",
            Channel = meta.Channel ?? "",
            ActivationStateFromGraph = meta.ActivationState ?? "",
            TypographicSubFamilyName = meta.TypographicSubFamilyName ?? "",
            TypographyFamilyName = meta.TypographyFamilyName ?? "",
            VariationIdentifier = meta.VariationIdentifier,
            VersionSequence = meta.VersionSequence,
            Accesses = meta.Accesses?.ToList() ?? [],
            IsAccessRequested = meta.IsAccessRequested,
            Is3pf = meta.Is3pf,
            IsVariable = isVariable
        };
    }

    /// <summary>
    /// The checks short-circuit in order. The detector is consulted only when the flag and the
    /// format both say non-variable and PsName is non-empty, and any non-null parse result counts
    /// as variable.
    /// </summary>
    internal static bool ResolveIsVariableForCatalogMetadata(
        FontMetaData meta,
        IVariableFontDetector variableFontDetector)
    {
        return meta.IsVariable
               || VariableFontConstants.IsVariableFontFormat(meta.FontFormat)
               || (!string.IsNullOrEmpty(meta.PsName)
                   && variableFontDetector.TryParseVariableInstance(meta.PsName) is not null);
    }

    /// <summary>
    /// For example, Family "Abril" with Face "Bold" gives "Abril Bold". If both are null, the
    /// interpolation yields " ", which trims to "".
    /// </summary>
    private static string ResolveStaticDisplayName(InternalFontData font)
    {
        if (!string.IsNullOrEmpty(font.MetadataFontName))
        {
            return font.MetadataFontName;
        }
        return $"{font.Family} {font.Face}".Trim();
    }

    /// <summary>
    /// Follows the same rule as ResolveStaticDisplayName, using StyleDisplayName, FamilyName and
    /// FontStyle from the catalog record.
    /// </summary>
    private static string ResolveStaticCatalogDisplayName(FontMetaData meta)
    {
        if (!string.IsNullOrEmpty(meta.StyleDisplayName))
        {
            return meta.StyleDisplayName;
        }
        return $"{meta.FamilyName} {meta.FontStyle}".Trim();
    }

    /// <summary>
    /// Builds a display name for variable fonts:
    /// - Family name wins (non-empty, trimmed)
    /// - Fallback to the metadata name (trimmed)
    /// - Last fallback: PsName with weight removed
    /// Then decodes HTML entities.
    /// </summary>
    private static string BuildVariableDisplayName(string? metadataName, string? family, string? psName)
    {
        // Entity decoding happens only on this variable-font path; the static name resolvers
        // return names undecoded.
        var raw = ResolveVariableDisplayName(metadataName, family, psName);
        return DecodeHtmlEntities(raw);
    }

    /// <summary>
    /// Decodes HTML entities in a string that contains an ampersand.
    /// </summary>
    public static string DecodeHtmlEntities(string value)
    {
        // Strings without an ampersand are returned unchanged without a decode call. For example,
        // "Sans &amp; Serif" becomes "Sans & Serif".
        if (string.IsNullOrEmpty(value) || !value.Contains('&')) return value;
        return WebUtility.HtmlDecode(value);
    }

    private static string ResolveVariableDisplayName(string? metadataName, string? family, string? psName)
    {
        // Priority differs from the parameter order: family is checked before metadataName. A
        // whitespace-only family still wins here and trims to "".
        if (!string.IsNullOrEmpty(family)) return family.Trim();
        if (!string.IsNullOrEmpty(metadataName)) return metadataName.Trim();
        if (!string.IsNullOrEmpty(psName))
        {
            return HumanizeVariablePsName(psName);
        }

        return "";
    }

    private static string HumanizeVariablePsName(string psName)
    {
        // Example: "SourceSansVF-Bold_700" is cut at "_" to "SourceSansVF-Bold", then at the last
        // "-" to "SourceSansVF", and humanizes to "Source Sans VF". A separator at index 0 is
        // ignored, because index 0 does not pass the greater-than-0 check.
        var underscoreIndex = psName.IndexOf('_');
        var baseName = underscoreIndex > 0 ? psName[..underscoreIndex] : psName;
        var lastDash = baseName.LastIndexOf('-');
        if (lastDash > 0) baseName = baseName[..lastDash];
        return HumanizePsName(baseName);
    }

    /// <summary>
    /// Dashes become spaces and a space is added at each lowercase-to-uppercase boundary. For
    /// example, "Open-SansBold" becomes "Open Sans Bold". Outer spaces left by leading or trailing
    /// dashes are trimmed.
    /// </summary>
    internal static string HumanizePsName(string psName)
    {
        if (string.IsNullOrEmpty(psName)) return "";
        var expanded = psName.Replace("-", " ");
        var result = new StringBuilder(expanded.Length + 8);
        for (var index = 0; index < expanded.Length; index++)
        {
            AppendHumanizedCharacter(result, expanded, index);
        }

        return result.ToString().Trim();
    }

    private static void AppendHumanizedCharacter(StringBuilder result, string value, int index)
    {
        var ch = value[index];
        // Only a lowercase-to-uppercase step adds a space, so capital runs such as "VF" and digits
        // stay joined. No double space forms after a dash, because a space is not lowercase.
        if (index > 0 && char.IsUpper(ch) && char.IsLower(value[index - 1]))
        {
            result.Append(' ');
        }
        result.Append(ch);
    }
}
