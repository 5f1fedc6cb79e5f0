/*
 * Holds string names for a client identity and for the messages exchanged with the background
 * service. Every request name except StartLogoutRequest has a paired name ending in _RESPONSE, so
 * replies can be matched to requests.
 */
namespace Quanero.ConnectUpdater.Constants;

public static class BackgroundServiceZmq
{
    public const string ClientId = "MT_BG_SERVICE";
    public const string GetUpdaterContextRequest = "GET_UPDATER_CONTEXT";
    public const string GetUpdaterContextResponse = "GET_UPDATER_CONTEXT_RESPONSE";
    public const string GetAppDeprecatedBlockedRequest = "GET_APP_DEPRECATED_BLOCKED";
    public const string GetAppDeprecatedBlockedResponse = "GET_APP_DEPRECATED_BLOCKED_RESPONSE";
    public const string SetAppDeprecatedBlockedRequest = "SET_APP_DEPRECATED_BLOCKED";
    public const string SetAppDeprecatedBlockedResponse = "SET_APP_DEPRECATED_BLOCKED_RESPONSE";
    public const string ClearAppDeprecatedBlockedRequest = "CLEAR_APP_DEPRECATED_BLOCKED";
    public const string ClearAppDeprecatedBlockedResponse = "CLEAR_APP_DEPRECATED_BLOCKED_RESPONSE";
    /// <summary>
    /// No response name is defined for this request.
    /// </summary>
    public const string StartLogoutRequest = "START_LOGOUT";
}
