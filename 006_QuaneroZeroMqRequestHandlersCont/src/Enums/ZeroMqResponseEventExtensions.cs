/*
 * Gives each response event the string name carried in reply messages. A request's reply name is
 * found by passing its ToResponseEvent result through the method here, so the two extension
 * classes together decide what a sender sees. Unlisted members fall back to the enum member name,
 * so the conversion never throws.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.Enums;

/// <summary>
/// Stateless: the result depends only on the enum value passed in. Changing one string here changes
/// the reply name for every request that maps to that response event.
/// </summary>
public static class ZeroMqResponseEventExtensions
{
    /// <summary>
    /// Converts the enum response event type to its string representation
    /// </summary>
    /// <param name="eventType">The ZeroMQ response event type</param>
    /// <returns>String representation of the event</returns>
    public static string ToEventName(this ZeroMqResponseEvent eventType)
    {
        // Most names are the request's wire name plus "_RESPONSE": "GET_SIMILAR_FONTS" becomes
        // "GET_SIMILAR_FONTS_RESPONSE", and "FETCH_METADATA" becomes "FETCH_METADATA_RESPONSE".
        // The rule cannot be applied mechanically, though. GetAuthStatusResponse is
        // "AUTH_STATUS_RESPONSE" and GetDeviceInfoResponse is "DEVICE_INFO_RESPONSE", both
        // dropping the GET_ prefix, and ActivateDeactivateRemoteFontsResponse is sent as its C#
        // member name through nameof. A DeactivateUnusedFontsForBudget request is answered as
        // "GET_FONT_PERFORMANCE_BUDGET_RESPONSE", because it shares that response event. The
        // discard arm returns the member name for an unlisted value, and the number as text for a
        // value outside the enum.
        return eventType switch
        {
            ZeroMqResponseEvent.FetchFontMetaDataResponse => "FETCH_METADATA_RESPONSE",
            ZeroMqResponseEvent.FontRequestAccessResponse => "FONT_REQUEST_ACCESS_RESPONSE",

            // Auth response event names
            ZeroMqResponseEvent.GetAuthStatusResponse => "AUTH_STATUS_RESPONSE",
            ZeroMqResponseEvent.GetDeviceInfoResponse => "DEVICE_INFO_RESPONSE",
            ZeroMqResponseEvent.StartLoginResponse => "START_LOGIN_RESPONSE",
            ZeroMqResponseEvent.CompleteLoginResponse => "COMPLETE_LOGIN_RESPONSE",
            ZeroMqResponseEvent.CancelLoginResponse => "CANCEL_LOGIN_RESPONSE",
            ZeroMqResponseEvent.RefreshTokenResponse => "REFRESH_TOKEN_RESPONSE",
            ZeroMqResponseEvent.RefreshUserInfoResponse => "REFRESH_USER_INFO_RESPONSE",
            ZeroMqResponseEvent.StartLogoutResponse => "START_LOGOUT_RESPONSE",
            ZeroMqResponseEvent.SwitchWorkspaceResponse => "SWITCH_WORKSPACE_RESPONSE",

            ZeroMqResponseEvent.ActivateDeactivateRemoteFontsResponse =>
                nameof(ZeroMqResponseEvent.ActivateDeactivateRemoteFontsResponse),

            ZeroMqResponseEvent.ActivateFontsResponse => "ACTIVATE_FONTS_RESPONSE",
            ZeroMqResponseEvent.GetAllFontsSyncStatusResponse => "GET_ALL_FONTS_SYNC_STATUS_RESPONSE",
            ZeroMqResponseEvent.GetFontsSyncStatusByMdFivesResponse => "GET_FONTS_SYNC_STATUS_BY_MD_FIVES_RESPONSE",
            ZeroMqResponseEvent.RefreshRemoteAssetListResponse => "REFRESH_REMOTE_ASSET_LIST_RESPONSE",
            ZeroMqResponseEvent.GetAllCleanupProgressResponse => "GET_ALL_CLEANUP_PROGRESS_RESPONSE",
            ZeroMqResponseEvent.GetSyncProgressResponse => "GET_SYNC_PROGRESS_RESPONSE",
            // SIO event names
            ZeroMqResponseEvent.SioPathExistsResponse => "SIO_PATH_EXISTS_RESPONSE",
            ZeroMqResponseEvent.SioCopyResponse => "SIO_COPY_RESPONSE",
            ZeroMqResponseEvent.SioDeleteResponse => "SIO_DELETE_RESPONSE",

            ZeroMqResponseEvent.GetSimilarFontsResponse => "GET_SIMILAR_FONTS_RESPONSE",
            ZeroMqResponseEvent.FontDiffResponse => "FONT_DIFF_RESPONSE",
            ZeroMqResponseEvent.GetVersionDetailsResponse => "GET_VERSION_DETAILS_RESPONSE",
            ZeroMqResponseEvent.GetInstalledFontsMetadataResponse => "GET_INSTALLED_FONTS_METADATA_RESPONSE",
            ZeroMqResponseEvent.GetOfflineStateResponse => "GET_OFFLINE_STATE_RESPONSE",
            // Next Gen Preference event names
            ZeroMqResponseEvent.GetNextGenPreferencesResponse => "GET_NEXTGEN_PREFERENCES_RESPONSE",
            ZeroMqResponseEvent.SetNextGenPreferenceResponse => "SET_NEXTGEN_PREFERENCE_RESPONSE",
            ZeroMqResponseEvent.RefreshInstalledFontsResponse => "REFRESH_INSTALLED_FONTS_RESPONSE",
            // Font budget response event names
            ZeroMqResponseEvent.GetFontPerformanceBudgetResponse => "GET_FONT_PERFORMANCE_BUDGET_RESPONSE",
            // Local fonts scan status response event name
            ZeroMqResponseEvent.GetLocalFontsScanStatusResponse => "GET_LOCAL_FONTS_SCAN_STATUS_RESPONSE",
            // Font cache cleanup response event names
            ZeroMqResponseEvent.FontCacheCleanupResponse => "FONT_CACHE_CLEANUP_RESPONSE",
            ZeroMqResponseEvent.FontCacheRestartResponse => "FONT_CACHE_RESTART_RESPONSE",
            // Analytics context response event name
            ZeroMqResponseEvent.GetAnalyticsContextSnapshotResponse => "GET_ANALYTICS_CONTEXT_SNAPSHOT_RESPONSE",
            // Updater response event name
            ZeroMqResponseEvent.GetUpdaterContextResponse => "GET_UPDATER_CONTEXT_RESPONSE",
            // Deprecated blocked flag response event names (PFTD-1194)
            ZeroMqResponseEvent.SetAppDeprecatedBlockedResponse => "SET_APP_DEPRECATED_BLOCKED_RESPONSE",
            ZeroMqResponseEvent.GetAppDeprecatedBlockedResponse => "GET_APP_DEPRECATED_BLOCKED_RESPONSE",
            ZeroMqResponseEvent.ClearAppDeprecatedBlockedResponse => "CLEAR_APP_DEPRECATED_BLOCKED_RESPONSE",
            // Conflict resolution response event names (PFTD-1212)
            ZeroMqResponseEvent.GetActiveConflictsResponse => "GET_ACTIVE_CONFLICTS_RESPONSE",
            ZeroMqResponseEvent.GetConflictResolutionHistoryResponse => "GET_CONFLICT_RESOLUTION_HISTORY_RESPONSE",
            ZeroMqResponseEvent.OverrideConflictDecisionResponse => "OVERRIDE_CONFLICT_DECISION_RESPONSE",
            ZeroMqResponseEvent.GetBackgroundServiceStateResponse => "GET_BACKGROUND_SERVICE_STATE_RESPONSE",
            ZeroMqResponseEvent.GetProxyCredentialsResponse => "GET_PROXY_CREDENTIALS_RESPONSE",
            ZeroMqResponseEvent.SetProxyCredentialsResponse => "SET_PROXY_CREDENTIALS_RESPONSE",
            // Audit event
            ZeroMqResponseEvent.TrackAuditEventResponse => "TRACK_AUDIT_EVENT_RESPONSE",
            // GD SIO Project
            ZeroMqResponseEvent.ActivateProjectFontsResponse => "ACTIVATE_PROJECT_FONTS_RESPONSE",
            ZeroMqResponseEvent.DeactivateProjectFontsResponse => "DEACTIVATE_PROJECT_FONTS_RESPONSE",
            ZeroMqResponseEvent.SioPluginInstallResponse => "SIO_PLUGIN_INSTALL_RESPONSE",
            ZeroMqResponseEvent.SioPluginUninstallResponse => "SIO_PLUGIN_UNINSTALL_RESPONSE",
            // Panel config response event name
            ZeroMqResponseEvent.GetPanelConfigResponse => "GET_PANEL_CONFIG_RESPONSE",
            ZeroMqResponseEvent.WriteDocumentProjectIdResponse => "WRITE_DOCUMENT_PROJECT_ID_RESPONSE",
            _ => eventType.ToString()
        };
    }
}
