using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Client for querying font activation records from Database Actor and filtering fonts to only activated fonts
/// </summary>
public class FontActivationClient : IFontActivationClient
{
    private readonly IActorRef _fontSyncSupervisor;
    private readonly ILoggingAdapter _logger;
    
    // Helper constants to reduce magic strings
    private const string Unknown = "unknown";

    public FontActivationClient(
        IActorRef fontSyncSupervisor,
        ILoggingAdapter logger)
    {
        _fontSyncSupervisor = fontSyncSupervisor;
        _logger = logger;
    }

    /// <summary>
    /// Filters fonts dictionary to only include fonts that exist in a database with Activated state
    /// </summary>
    /// <param name="fontsByPostScriptName">
    /// Dictionary of fonts indexed by PostScriptName to filter (kept font entries are updated in-place)
    /// </param>
    /// <param name="timeout">Optional timeout for database operations</param>
    /// <returns>Filtered dictionary containing only fonts with activated state</returns>
    public async Task<Dictionary<string, InternalFontData>> FilterToActivatedFontsOnlyAsync(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        TimeSpan? timeout = null)
    {
        // An empty input returns the same instance. Any other input returns a new dictionary
        // holding the same font objects.
        if (fontsByPostScriptName.Count == 0)
            return fontsByPostScriptName;

        // Extract MD5s and PostScriptNames separately - query MD5s first, then PostScriptNames for fonts without MD5
        var md5List = fontsByPostScriptName.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5))
            .ToList();

        // Fonts with neither an MD5 nor a PostScript name are in neither list, so they never get
        // records and are always removed.
        var fontsWithPsNameOnly = fontsByPostScriptName.Values
            .Where(f => string.IsNullOrEmpty(f.Md5) && !string.IsNullOrEmpty(f.PostScriptName))
            .ToList();

        _logger.Info("Font grouping for activation lookup: MD5={0}, PsNameOnly={1}", 
            md5List.Count, fontsWithPsNameOnly.Count);

        var allResponses = new List<GetFontActivationRecordsResponse>();

        // Query by MD5 first if available
        if (md5List.Count > 0)
        {
            var md5Response = await QueryFontActivationRecordsAsync(
                md5List,
                f => f.Md5,
                md5Values => new GetFontActivationRecordsByMdFives(md5Values),
                fieldTypeName: "MD5",
                timeout: timeout);

            // A null response after a timeout or failure leaves those fonts without records, so
            // they are all removed rather than kept.
            if (md5Response != null)
            {
                allResponses.Add(md5Response);
            }
        }

        // Query by PostScriptName for fonts that don't have MD5
        if (fontsWithPsNameOnly.Count > 0)
        {
            var psNameResponse = await QueryFontActivationRecordsAsync(
                fontsWithPsNameOnly,
                f => f.PostScriptName,
                psNameValues => new GetFontActivationRecordsByPsNames(psNameValues),
                fieldTypeName: "PsName",
                timeout: timeout);

            if (psNameResponse != null)
            {
                allResponses.Add(psNameResponse);
            }
        }

        // Merge all responses
        var activationRecords = new Dictionary<string, IList<FontActivationRecord>>();
        foreach (var response in allResponses)
        {
            if (response?.ActivationRecords != null)
            {
                // Merge dictionaries
                foreach (var kvp in response.ActivationRecords)
                {
                    // MD5 keys and PostScript-name keys share one dictionary. The PostScript-name
                    // response is merged second, so it overwrites an MD5 response entry on an
                    // equal key.
                    activationRecords[kvp.Key] = kvp.Value;
                }
            }
        }
        
        _logger.Info("Database returned {0} activation record entries", activationRecords.Count);

        // Filter: Keep ONLY fonts that have state = Activated
        var filteredDict = new Dictionary<string, InternalFontData>();
        foreach (var kvp in fontsByPostScriptName)
        {
            var font = kvp.Value;
            IList<FontActivationRecord>? records = null;
            // This stays empty when no records are found and is logged as such.
            var matchedBy = "";

            // Try lookup with MD5 first
            if (!string.IsNullOrEmpty(font.Md5) && activationRecords.TryGetValue(font.Md5, out var md5Records))
            {
                records = md5Records;
                matchedBy = $"MD5: {font.Md5}";
            }
            // Fall back to PostScriptName only if MD5 lookup failed or font has no MD5
            else if (!string.IsNullOrEmpty(font.PostScriptName) && 
                     activationRecords.TryGetValue(font.PostScriptName, out var psRecords))
            {
                records = psRecords;
                matchedBy = $"PsName: {font.PostScriptName}";
            }

            // Only keep if AT LEAST ONE record exists with Activated state
            if (records != null && records.Count > 0 && 
                records.Any(r => r.State == FontActivationState.Activated))
            {
                // When several records are Activated, only the first in list order supplies the
                // details.
                var installedRecord = records.First(r => r.State == FontActivationState.Activated);
                
                // The font objects are changed in place, so the caller's input dictionary sees
                // these updates too. An existing Md5 and ActivationId are kept, while Source,
                // ActivationType, FontFilePath and Scope are always overwritten.
                font.Md5 ??= installedRecord.FontMd5;
                font.Source = installedRecord.Source.ToString();
                font.ActivationType = installedRecord.ActivationType.ToString();
                font.FontFilePath = installedRecord.FontPath;
                font.ActivationScope = installedRecord.Scope.ToString();
                font.ActivationId ??= installedRecord.ActivationId;
                filteredDict[kvp.Key] = font;
                _logger.Debug("Keeping activated font: {0} (matched by {1})", 
                    font.PostScriptName ?? Unknown, 
                    matchedBy);
            }
            else
            {
                // Font has no records or none in Activated state
                _logger.Debug("Removing non-activated font: {0} (matched by {1})", 
                    font.PostScriptName ?? Unknown,
                    matchedBy);
            }
        }

        _logger.Info("Activation filter result: {0} activated, {1} removed",
            filteredDict.Count,
            fontsByPostScriptName.Count - filteredDict.Count);

        return filteredDict;
    }

    /// <summary>
    /// Core method for querying Database actor for font activation records.
    /// Handles all boilerplate: message construction, Ask operation, and error handling.
    /// </summary>
    public async Task<GetFontActivationRecordsResponse?> QueryFontActivationRecordsAsync<TMessage>(
        List<InternalFontData> fonts,
        Func<InternalFontData, string?> fieldSelector,
        Func<List<string>, TMessage> messageFactory,
        string fieldTypeName,
        TimeSpan? timeout = null)
        where TMessage : IDbRequestMessage
    {
        // An empty font list returns null without sending any message.
        if (fonts.Count == 0)
            return null;

        // Extract field values (non-null/empty)
        var values = fonts
            .Select(fieldSelector)
            .Where(v => !string.IsNullOrEmpty(v))
            .Select(v => v!)
            .ToList();

        _logger.Debug("DB Query: Querying by {0}s (count: {1})", fieldTypeName, values.Count);
        _logger.Info("   {0} values: {1}", fieldTypeName, string.Join(", ", values));

        try
        {
            // Create message using factory function
            var message = messageFactory(values);

            // When no timeout is given the Ask waits 10 seconds. Every failure below is logged and
            // returns null, and this method never throws for it.
            var activationResponse = await _fontSyncSupervisor.Ask<GetFontActivationRecordsResponse>(
                message,
                timeout ?? TimeSpan.FromSeconds(10));

            _logger.Debug("DB Query: {0} query completed", fieldTypeName);

            if (activationResponse.ActivationRecords != null)
            {
                var totalRecords = activationResponse.ActivationRecords.Values.Sum(list => list.Count);
                _logger.Info("   Found {0} total records across {1} keys", totalRecords, activationResponse.ActivationRecords.Count);
            }

            // The response is returned even when ActivationRecords is null, and the caller skips
            // it when merging.
            return activationResponse;
        }
        catch (TimeoutException ex)
        {
            _logger.Error(ex, "DB Query: {0} query timed out after 10 seconds", fieldTypeName);
            return null;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "DB Query: {0} query failed", fieldTypeName);
            return null;
        }
    }
}
