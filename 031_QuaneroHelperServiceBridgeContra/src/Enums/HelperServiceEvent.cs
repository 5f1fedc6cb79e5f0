/*
 * Lists the requests sent to two helper components and the responses they return, then adds a
 * second set of member names that share the numeric values of the first. ToEventName turns any of
 * these values into the string name used on the wire. Because an alias and its target are the same
 * value, ToEventName gives the same string for either, and its switch needs arms only for the
 * first set. Every response string is its request string with "_Response" added.
 */
using System;

namespace Quanero.HelperServiceBridge.Contracts.Enums;

/// <summary>
/// Defines the event types used in FontExtractor bridge communication.
/// </summary>
public enum HelperServiceEvent
{
    // Outgoing events (C# → FontExtractor)
    READ_ADOBE_DATA,
    /// <summary>
    /// Values are implicit and sequential from READ_ADOBE_DATA as 0, so FETCH_SLUG_DATA is 1 and
    /// FETCH_DOCUMENT_ID is 5; inserting a member here shifts every later value.
    /// </summary>
    FETCH_SLUG_DATA,
    WRITE_SLUG_DATA,
    READ_BINARY_DATA,
    GET_LAST_ERROR,
    FETCH_DOCUMENT_ID,
    
    // Incoming events (FontExtractor → C#)
    READ_ADOBE_DATA_RESPONSE,
    /// <summary>
    /// With the six requests at 0 to 5, these responses take 6 to 11, READ_ADOBE_DATA_RESPONSE
    /// being 6.
    /// </summary>
    FETCH_SLUG_DATA_RESPONSE,
    WRITE_SLUG_DATA_RESPONSE,
    READ_BINARY_DATA_RESPONSE,
    GET_LAST_ERROR_RESPONSE,
    FETCH_DOCUMENT_ID_RESPONSE,

    // Outgoing events (C# → FontIO)
    ACTIVATE_FONTS,
    /// <summary>
    /// The requests here run from ACTIVATE_FONTS at 12 to WIN_GET_INSTALLED_FONTS at 19.
    /// </summary>
    DEACTIVATE_FONTS,
    ACTIVATE_FONTS_WIN,
    DEACTIVATE_FONTS_WIN,
    ENABLE_DISABLE_FONTS,
    UNREGISTER_ALL_BY_PATTERN,
    GET_INSTALLED_FONTS,
    WIN_GET_INSTALLED_FONTS,

    // Incoming events (FontIO → C#)
    ENABLE_DISABLE_FONTS_RESPONSE,
    /// <summary>
    /// The responses are not in request order: ENABLE_DISABLE_FONTS_RESPONSE is 20,
    /// ACTIVATE_FONTS_RESPONSE 21, and the two Windows responses come last at 26 and 27.
    /// </summary>
    ACTIVATE_FONTS_RESPONSE,
    DEACTIVATE_FONTS_RESPONSE,
    UNREGISTER_ALL_BY_PATTERN_RESPONSE,
    GET_INSTALLED_FONTS_RESPONSE,
    WIN_GET_INSTALLED_FONTS_RESPONSE,
    ACTIVATE_FONTS_WIN_RESPONSE,
    DEACTIVATE_FONTS_WIN_RESPONSE,

    // Names the bridge actors use for the same events.
    GetXmpData = READ_ADOBE_DATA,
    /// <summary>
    /// Each alias is the same value as its target, so Enum.ToString, or the text in ToEventName's
    /// exception, may show either name.
    /// </summary>
    GetSlugData = FETCH_SLUG_DATA,
    WriteSlugData = WRITE_SLUG_DATA,
    GetBinaryData = READ_BINARY_DATA,
    GetLastError = GET_LAST_ERROR,
    FetchDocumentId = FETCH_DOCUMENT_ID,
    HelperServiceReadAdobeDataResponse = READ_ADOBE_DATA_RESPONSE,
    HelperServiceFetchSlugDataResponse = FETCH_SLUG_DATA_RESPONSE,
    HelperServiceWriteSlugDataResponse = WRITE_SLUG_DATA_RESPONSE,
    HelperServiceReadBinaryDataResponse = READ_BINARY_DATA_RESPONSE,
    HelperServiceGetLastErrorResponse = GET_LAST_ERROR_RESPONSE,
    HelperServiceFetchDocumentIdResponse = FETCH_DOCUMENT_ID_RESPONSE,
    FontImmediatelyActivateRequest = ACTIVATE_FONTS,
    FontImmediatelyDeactivateRequest = DEACTIVATE_FONTS,
    /// <summary>
    /// Unlike the "Immediately" names, which map to the FontIOCore commands, these map to the
    /// Windows native add and remove commands.
    /// </summary>
    FontActivateRequest = ACTIVATE_FONTS_WIN,
    FontDeactivateRequest = DEACTIVATE_FONTS_WIN,
    FontEnableDisableRequest = ENABLE_DISABLE_FONTS,
    UnregisterAllFontsByPatternRequest = UNREGISTER_ALL_BY_PATTERN,
    /// <summary>
    /// The all-capitals aliases for installed-fonts queries are ordinary aliases; the Windows
    /// variant maps to value 19.
    /// </summary>
    GETINSTALLEDFONTSREQUEST = GET_INSTALLED_FONTS,
    GETINSTALLEDFONTSWINDOWSREQUEST = WIN_GET_INSTALLED_FONTS,
    FontImmediatelyActivateResponse = ACTIVATE_FONTS_RESPONSE,
    FontImmediatelyDeactivateResponse = DEACTIVATE_FONTS_RESPONSE,
    /// <summary>
    /// FontActivateResponse is 26, the Windows add response, not ACTIVATE_FONTS_RESPONSE at 21.
    /// </summary>
    FontActivateResponse = ACTIVATE_FONTS_WIN_RESPONSE,
    FontDeactivateResponse = DEACTIVATE_FONTS_WIN_RESPONSE,
    FontEnableDisableResponse = ENABLE_DISABLE_FONTS_RESPONSE,
    UnregisterAllFontsByPatternResponse = UNREGISTER_ALL_BY_PATTERN_RESPONSE,
    GETINSTALLEDFONTSRESPONSE = GET_INSTALLED_FONTS_RESPONSE,
    GETINSTALLEDFONTSWINDOWSRESPONSE = WIN_GET_INSTALLED_FONTS_RESPONSE
}

public static class HelperServiceEventExtensions
{
    /// <summary>
    /// Matches the value, not the name, so FontImmediatelyActivateRequest, which is 12, hits the
    /// ACTIVATE_FONTS arm and returns "FontIOCore_RegisterFontWithUrlsOptimised". Every defined
    /// value has an arm; only a value cast from an undefined number, such as 99, reaches the
    /// default and throws ArgumentException.
    /// </summary>
    public static string ToEventName(this HelperServiceEvent eventType) => eventType switch
    {
        HelperServiceEvent.READ_ADOBE_DATA => "FontExtractor_ReadAdobeData",
        HelperServiceEvent.FETCH_SLUG_DATA => "FontExtractor_FetchSlugData",
        HelperServiceEvent.WRITE_SLUG_DATA => "FontExtractor_WriteSlugData",
        HelperServiceEvent.READ_BINARY_DATA => "FontExtractor_ReadBinaryData",
        HelperServiceEvent.GET_LAST_ERROR => "FontExtractor_GetLastError",
        HelperServiceEvent.FETCH_DOCUMENT_ID => "FontExtractor_FetchDocumentId",
        HelperServiceEvent.READ_ADOBE_DATA_RESPONSE => "FontExtractor_ReadAdobeData_Response",
        HelperServiceEvent.FETCH_SLUG_DATA_RESPONSE => "FontExtractor_FetchSlugData_Response",
        HelperServiceEvent.WRITE_SLUG_DATA_RESPONSE => "FontExtractor_WriteSlugData_Response",
        HelperServiceEvent.READ_BINARY_DATA_RESPONSE => "FontExtractor_ReadBinaryData_Response",
        HelperServiceEvent.GET_LAST_ERROR_RESPONSE => "FontExtractor_GetLastError_Response",
        HelperServiceEvent.FETCH_DOCUMENT_ID_RESPONSE => "FontExtractor_FetchDocumentId_Response",
        HelperServiceEvent.ACTIVATE_FONTS => "FontIOCore_RegisterFontWithUrlsOptimised",
        HelperServiceEvent.DEACTIVATE_FONTS => "FontIOCore_UnregisterFontWithUrlsFromAnyScopeOptimised",
        HelperServiceEvent.ACTIVATE_FONTS_WIN => "FontEngineWinNative_AddFontResources",
        HelperServiceEvent.DEACTIVATE_FONTS_WIN => "FontEngineWinNative_RemoveFontResources",
        HelperServiceEvent.ENABLE_DISABLE_FONTS => "FontIOCore_EnableDisableFontWithUrls",
        HelperServiceEvent.ENABLE_DISABLE_FONTS_RESPONSE => "FontIOCore_EnableDisableFontWithUrls_Response",
        HelperServiceEvent.ACTIVATE_FONTS_RESPONSE => "FontIOCore_RegisterFontWithUrlsOptimised_Response",
        HelperServiceEvent.DEACTIVATE_FONTS_RESPONSE => "FontIOCore_UnregisterFontWithUrlsFromAnyScopeOptimised_Response",
        HelperServiceEvent.UNREGISTER_ALL_BY_PATTERN => "FontIOCore_UninstallAllFontsByPattern",
        HelperServiceEvent.UNREGISTER_ALL_BY_PATTERN_RESPONSE => "FontIOCore_UninstallAllFontsByPattern_Response",
        HelperServiceEvent.GET_INSTALLED_FONTS => "FontIOCore_GetAllSystemFontsMetadataIncludingDisabled",
        HelperServiceEvent.GET_INSTALLED_FONTS_RESPONSE => "FontIOCore_GetAllSystemFontsMetadataIncludingDisabled_Response",
        HelperServiceEvent.WIN_GET_INSTALLED_FONTS => "FontEngineWinNative_GetInstalledFontsInfo",
        HelperServiceEvent.WIN_GET_INSTALLED_FONTS_RESPONSE => "FontEngineWinNative_GetInstalledFontsInfo_Response",
        HelperServiceEvent.ACTIVATE_FONTS_WIN_RESPONSE => "FontEngineWinNative_AddFontResources_Response",
        HelperServiceEvent.DEACTIVATE_FONTS_WIN_RESPONSE => "FontEngineWinNative_RemoveFontResources_Response",
        _ => throw new ArgumentException($"Unknown event type: {eventType}")
    };
}
