namespace Quanero.HelperServiceBridge.Contracts.Enums;

/// <summary>
/// Each number is the shared contract between the add-in and the helper service, so keep every
/// value fixed. C# silently accepts a duplicated value, so give a new code an unused number (28
/// upward) rather than renumbering.
/// </summary>
public enum HelperServiceEvent
{
    READ_ADOBE_DATA = 0,
    FETCH_SLUG_DATA = 1,
    WRITE_SLUG_DATA = 2,
    READ_BINARY_DATA = 3,
    GET_LAST_ERROR = 4,
    FETCH_DOCUMENT_ID = 5,
    /// <summary>Ask the host to activate fonts.</summary>
    ACTIVATE_FONTS = 6,
    /// <summary>Ask the host to deactivate fonts.</summary>
    DEACTIVATE_FONTS = 7,
    /// <summary>Ask the host to activate fonts on Windows.</summary>
    ACTIVATE_FONTS_WIN = 8,
    /// <summary>Ask the host to deactivate fonts on Windows.</summary>
    DEACTIVATE_FONTS_WIN = 9,
    /// <summary>Ask the host to enable or disable fonts.</summary>
    ENABLE_DISABLE_FONTS = 10,
    
    /// <summary>Host reply to <see cref="ACTIVATE_FONTS"/>.</summary>
    ACTIVATE_FONTS_RESPONSE = 11,
    /// <summary>Host reply to <see cref="DEACTIVATE_FONTS"/>.</summary>
    DEACTIVATE_FONTS_RESPONSE = 12,
    /// <summary>Host reply to <see cref="ACTIVATE_FONTS_WIN"/>.</summary>
    ACTIVATE_FONTS_WIN_RESPONSE = 13,
    /// <summary>Host reply to <see cref="DEACTIVATE_FONTS_WIN"/>.</summary>
    DEACTIVATE_FONTS_WIN_RESPONSE = 14,
    /// <summary>Host reply to <see cref="ENABLE_DISABLE_FONTS"/>.</summary>
    ENABLE_DISABLE_FONTS_RESPONSE = 15,

    UNREGISTER_ALL_BY_PATTERN = 16,
    UNREGISTER_ALL_BY_PATTERN_RESPONSE = 17,
    
    /// <summary>Host request for currently-installed fonts on the user's machine.</summary>
    GET_INSTALLED_FONTS = 18,
    /// <summary>Host reply to <see cref="GET_INSTALLED_FONTS"/>.</summary>
    GET_INSTALLED_FONTS_RESPONSE = 19,
    /// <summary>Host request for currently-installed fonts on the user's Windows machine.</summary>
    WIN_GET_INSTALLED_FONTS = 20,
    /// <summary>Host reply to <see cref="WIN_GET_INSTALLED_FONTS"/>.</summary>
    WIN_GET_INSTALLED_FONTS_RESPONSE = 21,

    /// <summary>
    /// Replies to codes 0–5 sit here, not beside their requests. Each reply is its request plus 22;
    /// for example, GET_LAST_ERROR 4 is answered by 26.
    /// </summary>
    READ_ADOBE_DATA_RESPONSE = 22,
    FETCH_SLUG_DATA_RESPONSE = 23,
    WRITE_SLUG_DATA_RESPONSE = 24,
    READ_BINARY_DATA_RESPONSE = 25,
    GET_LAST_ERROR_RESPONSE = 26,
    FETCH_DOCUMENT_ID_RESPONSE = 27,
}
