/*
 * Translates request events between the ZeroMqRequestEvent enum and the string names carried in
 * messages, and pairs each request with the response event sent back. ToEventName turns an enum
 * value into its wire string, EventNameToZeroMqRequestEvent parses an incoming string back to the
 * enum, and ToResponseEvent picks the reply type for a parsed request. The authentication set is
 * built from ToEventName output, so RequiresAuthentication expects the wire string, not the enum
 * member name. The three switches are kept by hand, so a new event has to be added to each one
 * that should know it. A name left out of the parser, or a request left out of the response map,
 * throws ArgumentException instead of falling back.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.Enums;

/// <summary>
/// Holds no instance state. Its only shared data is the read-only set of authenticated event names,
/// which is built once when the type is initialized and is only read after that.
/// </summary>
public static class ZeroMqRequestEventExtensions
{
    /// <summary>
    /// Sixteen request events whose wire names need an authenticated caller. The set stores
    /// ToEventName results, not enum names: FetchFontMetaData is stored as "FETCH_METADATA", and
    /// ActivateDeactivateRemoteFontsRequest is stored as its own member name, because that is what
    /// ToEventName returns for them. Lookups use the default string comparer, so matching is exact
    /// and case-sensitive, and "fetch_metadata" would not be found. Events not listed here, such as
    /// the login, token and device-info events, are reported as not requiring authentication.
    /// </summary>
    private static readonly HashSet<string> _authRequiredEvents = new(new[]
    {
        ZeroMqRequestEvent.FontRequestAccess,
        ZeroMqRequestEvent.ActivateDeactivateRemoteFontsRequest,
        ZeroMqRequestEvent.ActivateFontsRequest,
        ZeroMqRequestEvent.ActivateProjectFontsRequest,
        ZeroMqRequestEvent.DeactivateProjectFontsRequest,
        ZeroMqRequestEvent.WriteDocumentProjectIdRequest,
        ZeroMqRequestEvent.RefreshRemoteAssetList,
        ZeroMqRequestEvent.GetAllFontsSyncStatus,
        ZeroMqRequestEvent.GetFontsSyncStatusByMdFives,
        ZeroMqRequestEvent.FetchFontMetaData,
        ZeroMqRequestEvent.FontsSyncStatusUpdate,
        ZeroMqRequestEvent.GetAllCleanupProgress,
        ZeroMqRequestEvent.GetSyncProgress,
        ZeroMqRequestEvent.GetSimilarFonts,
        ZeroMqRequestEvent.FontDiff,
        ZeroMqRequestEvent.GetVersionDetails
    }.Select(x => x.ToEventName()));

    /// <summary>
    /// Answers by string name from the set above, so a caller holding the enum should pass the
    /// ToEventName output. Passing the enum's ToString, such as "GetAllFontsSyncStatus", returns
    /// false, because the stored name is "GET_ALL_FONTS_SYNC_STATUS". Any name not in the set,
    /// unknown ones included, gives false rather than an error.
    /// </summary>
    public static bool RequiresAuthentication(string eventType)
    {
        // A null name is not in the set, so it returns false instead of throwing.
        return _authRequiredEvents.Contains(eventType);
    }

    /// <summary>
    /// Produces the wire string for a request event. Most cases are fixed upper-snake-case strings,
    /// but ActivateDeactivateRemoteFontsRequest is sent under its own C# member name through
    /// nameof, so its wire form is "ActivateDeactivateRemoteFontsRequest".
    /// </summary>
    public static string ToEventName(this ZeroMqRequestEvent eventType)
    {
        // The discard arm returns the member name for any value without an explicit case, and the
        // number as text for a value outside the enum, so this method never throws. Those fallback
        // names have no case in EventNameToZeroMqRequestEvent, so they do not parse back. For a
        // round trip, each explicit string here must match its case in the parser exactly:
        // GetSimilarFonts gives "GET_SIMILAR_FONTS", and the parser maps that back to
        // GetSimilarFonts.
        return eventType switch
        {
            ZeroMqRequestEvent.FetchFontMetaData => "FETCH_METADATA",
            ZeroMqRequestEvent.FontRequestAccess => "FONT_REQUEST_ACCESS",
            ZeroMqRequestEvent.ActivateDeactivateRemoteFontsRequest =>
                nameof(ZeroMqRequestEvent.ActivateDeactivateRemoteFontsRequest),
            // Auth event names
            ZeroMqRequestEvent.GetAuthStatus => "GET_AUTH_STATUS",
            ZeroMqRequestEvent.GetDeviceInfo => "GET_DEVICE_INFO",
            ZeroMqRequestEvent.StartLogin => "START_LOGIN",
            ZeroMqRequestEvent.CompleteLogin => "COMPLETE_LOGIN",
            ZeroMqRequestEvent.CancelLogin => "CANCEL_LOGIN",
            ZeroMqRequestEvent.RefreshToken => "REFRESH_TOKEN",
            ZeroMqRequestEvent.RefreshUserInfo => "REFRESH_USER_INFO",
            ZeroMqRequestEvent.StartLogout => "START_LOGOUT",
            ZeroMqRequestEvent.SwitchWorkspace => "SWITCH_WORKSPACE",

            ZeroMqRequestEvent.ActivateFontsRequest => "ACTIVATE_FONTS_REQUEST",
            ZeroMqRequestEvent.RefreshRemoteAssetList => "REFRESH_REMOTE_ASSET_LIST",
            ZeroMqRequestEvent.GetAllFontsSyncStatus => "GET_ALL_FONTS_SYNC_STATUS",
            ZeroMqRequestEvent.GetFontsSyncStatusByMdFives => "GET_FONTS_SYNC_STATUS_BY_MD_FIVES",
            ZeroMqRequestEvent.FontsSyncStatusUpdate => "FONTS_SYNC_STATUS_UPDATE",

            ZeroMqRequestEvent.GetAllCleanupProgress => "GET_ALL_CLEANUP_PROGRESS",
            ZeroMqRequestEvent.GetSyncProgress => "GET_SYNC_PROGRESS",
            // SIO event name
            ZeroMqRequestEvent.SioPathExists => "SIO_PATH_EXISTS",
            ZeroMqRequestEvent.SioCopy => "SIO_COPY",
            ZeroMqRequestEvent.GetInstalledFontsMetadata => "GET_INSTALLED_FONTS_METADATA",
            ZeroMqRequestEvent.SioDelete => "SIO_DELETE",
            ZeroMqRequestEvent.GetSimilarFonts => "GET_SIMILAR_FONTS",
            ZeroMqRequestEvent.FontDiff => "FONT_DIFF",
            ZeroMqRequestEvent.GetVersionDetails => "GET_VERSION_DETAILS",
            ZeroMqRequestEvent.GetOfflineState => "GET_OFFLINE_STATE",
            // Next Gen Preference event name
            ZeroMqRequestEvent.GetNextGenPreferences => "GET_NEXTGEN_PREFERENCES",
            ZeroMqRequestEvent.SetNextGenPreference => "SET_NEXTGEN_PREFERENCE",
            // Plist change event name
            ZeroMqRequestEvent.PlistChange => "PLIST_CHANGE",
            ZeroMqRequestEvent.RefreshInstalledFonts => "REFRESH_INSTALLED_FONTS",
            // Font budget event names
            ZeroMqRequestEvent.GetFontPerformanceBudget => "GET_FONT_PERFORMANCE_BUDGET",
            // Local fonts scan status
            ZeroMqRequestEvent.GetLocalFontsScanStatus => "GET_LOCAL_FONTS_SCAN_STATUS",
            // Font cache cleanup event name
            ZeroMqRequestEvent.FontCacheCleanup => "FONT_CACHE_CLEANUP",
            ZeroMqRequestEvent.FontCacheRestart => "FONT_CACHE_RESTART",
            // Analytics context event name
            ZeroMqRequestEvent.GetAnalyticsContextSnapshot => "GET_ANALYTICS_CONTEXT_SNAPSHOT",
            // Updater event name
            ZeroMqRequestEvent.GetUpdaterContext => "GET_UPDATER_CONTEXT",
            // Deprecated blocked flag event names (PFTD-1194)
            ZeroMqRequestEvent.SetAppDeprecatedBlocked => "SET_APP_DEPRECATED_BLOCKED",
            ZeroMqRequestEvent.GetAppDeprecatedBlocked => "GET_APP_DEPRECATED_BLOCKED",
            ZeroMqRequestEvent.ClearAppDeprecatedBlocked => "CLEAR_APP_DEPRECATED_BLOCKED",
            // Font budget unused cleanup event name (PFTD-1209)
            ZeroMqRequestEvent.DeactivateUnusedFontsForBudget => "DEACTIVATE_UNUSED_FONTS_FOR_BUDGET",
            // Conflict resolution event names (PFTD-1212)
            ZeroMqRequestEvent.GetActiveConflicts => "GET_ACTIVE_CONFLICTS",
            ZeroMqRequestEvent.GetConflictResolutionHistory => "GET_CONFLICT_RESOLUTION_HISTORY",
            ZeroMqRequestEvent.OverrideConflictDecision => "OVERRIDE_CONFLICT_DECISION",
            ZeroMqRequestEvent.GetBackgroundServiceState => "GET_BACKGROUND_SERVICE_STATE",
            ZeroMqRequestEvent.GetProxyCredentials => "GET_PROXY_CREDENTIALS",
            ZeroMqRequestEvent.SetProxyCredentials => "SET_PROXY_CREDENTIALS",
            // Audit event
            ZeroMqRequestEvent.TrackAuditEvent => "TRACK_AUDIT_EVENT",
            // GD SIO Project
            ZeroMqRequestEvent.ActivateProjectFontsRequest => "ACTIVATE_PROJECT_FONTS_REQUEST",
            ZeroMqRequestEvent.DeactivateProjectFontsRequest => "DEACTIVATE_PROJECT_FONTS_REQUEST",
            ZeroMqRequestEvent.SioPluginInstall => "SIO_PLUGIN_INSTALL",
            ZeroMqRequestEvent.SioPluginUninstall => "SIO_PLUGIN_UNINSTALL",
            // Panel config event
            ZeroMqRequestEvent.GetPanelConfig => "GET_PANEL_CONFIG",
            ZeroMqRequestEvent.WriteDocumentProjectIdRequest => "WRITE_DOCUMENT_PROJECT_ID_REQUEST",
            _ => eventType.ToString()
        };
    }

    /// <summary>
    /// Parses an incoming wire name into the enum, reversing ToEventName for the names listed here.
    /// Matching is exact and case-sensitive, so "get_similar_fonts" or "GetSimilarFonts" is not
    /// accepted.
    /// </summary>
    public static ZeroMqRequestEvent EventNameToZeroMqRequestEvent(string eventName)
    {
        // Four names that ToEventName can produce have no case here: SWITCH_WORKSPACE,
        // SIO_PATH_EXISTS, SIO_COPY and SIO_DELETE. They end in the discard arm, as do lower-case
        // variants and enum member names like "FetchFontMetaData". A null name matches no constant
        // pattern and also reaches the discard arm. So every unmatched input, null included, comes
        // out as an ArgumentException that carries the received text, never as a default enum
        // value.
        return eventName switch
        {
            "FETCH_METADATA" => ZeroMqRequestEvent.FetchFontMetaData,
            "FONT_REQUEST_ACCESS" => ZeroMqRequestEvent.FontRequestAccess,
            nameof(ZeroMqRequestEvent.ActivateDeactivateRemoteFontsRequest) =>
                ZeroMqRequestEvent.ActivateDeactivateRemoteFontsRequest,
            "GET_AUTH_STATUS" => ZeroMqRequestEvent.GetAuthStatus,
            "GET_DEVICE_INFO" => ZeroMqRequestEvent.GetDeviceInfo,
            "START_LOGIN" => ZeroMqRequestEvent.StartLogin,
            "COMPLETE_LOGIN" => ZeroMqRequestEvent.CompleteLogin,
            "CANCEL_LOGIN" => ZeroMqRequestEvent.CancelLogin,
            "REFRESH_TOKEN" => ZeroMqRequestEvent.RefreshToken,
            "REFRESH_USER_INFO" => ZeroMqRequestEvent.RefreshUserInfo,
            "START_LOGOUT" => ZeroMqRequestEvent.StartLogout,

            "ACTIVATE_FONTS_REQUEST" => ZeroMqRequestEvent.ActivateFontsRequest,
            "REFRESH_REMOTE_ASSET_LIST" => ZeroMqRequestEvent.RefreshRemoteAssetList,
            "GET_ALL_FONTS_SYNC_STATUS" => ZeroMqRequestEvent.GetAllFontsSyncStatus,
            "GET_FONTS_SYNC_STATUS_BY_MD_FIVES" => ZeroMqRequestEvent.GetFontsSyncStatusByMdFives,
            "FONTS_SYNC_STATUS_UPDATE" => ZeroMqRequestEvent.FontsSyncStatusUpdate,
            // SIO event name
            "GET_INSTALLED_FONTS_METADATA" => ZeroMqRequestEvent.GetInstalledFontsMetadata,
            // Next Gen Preference event name
            "GET_NEXTGEN_PREFERENCES" => ZeroMqRequestEvent.GetNextGenPreferences,
            "SET_NEXTGEN_PREFERENCE" => ZeroMqRequestEvent.SetNextGenPreference,
            // Plist change event name
            "PLIST_CHANGE" => ZeroMqRequestEvent.PlistChange,

            "GET_ALL_CLEANUP_PROGRESS" => ZeroMqRequestEvent.GetAllCleanupProgress,
            "GET_SYNC_PROGRESS" => ZeroMqRequestEvent.GetSyncProgress,
            "GET_SIMILAR_FONTS" => ZeroMqRequestEvent.GetSimilarFonts,
            "FONT_DIFF" => ZeroMqRequestEvent.FontDiff,
            "GET_VERSION_DETAILS" => ZeroMqRequestEvent.GetVersionDetails,
            "GET_OFFLINE_STATE" => ZeroMqRequestEvent.GetOfflineState,

            "REFRESH_INSTALLED_FONTS" => ZeroMqRequestEvent.RefreshInstalledFonts,
            // Font budget event names
            "GET_FONT_PERFORMANCE_BUDGET" => ZeroMqRequestEvent.GetFontPerformanceBudget,
            // Local fonts scan status
            "GET_LOCAL_FONTS_SCAN_STATUS" => ZeroMqRequestEvent.GetLocalFontsScanStatus,
            // Font cache cleanup event name
            "FONT_CACHE_CLEANUP" => ZeroMqRequestEvent.FontCacheCleanup,
            "FONT_CACHE_RESTART" => ZeroMqRequestEvent.FontCacheRestart,
            // Analytics context event name
            "GET_ANALYTICS_CONTEXT_SNAPSHOT" => ZeroMqRequestEvent.GetAnalyticsContextSnapshot,
            // Updater event name
            "GET_UPDATER_CONTEXT" => ZeroMqRequestEvent.GetUpdaterContext,
            // Deprecated blocked flag event names (PFTD-1194)
            "SET_APP_DEPRECATED_BLOCKED" => ZeroMqRequestEvent.SetAppDeprecatedBlocked,
            "GET_APP_DEPRECATED_BLOCKED" => ZeroMqRequestEvent.GetAppDeprecatedBlocked,
            "CLEAR_APP_DEPRECATED_BLOCKED" => ZeroMqRequestEvent.ClearAppDeprecatedBlocked,
            // Font budget unused cleanup event name (PFTD-1209)
            "DEACTIVATE_UNUSED_FONTS_FOR_BUDGET" => ZeroMqRequestEvent.DeactivateUnusedFontsForBudget,
            // Conflict resolution event names (PFTD-1212)
            "GET_ACTIVE_CONFLICTS" => ZeroMqRequestEvent.GetActiveConflicts,
            "GET_CONFLICT_RESOLUTION_HISTORY" => ZeroMqRequestEvent.GetConflictResolutionHistory,
            "OVERRIDE_CONFLICT_DECISION" => ZeroMqRequestEvent.OverrideConflictDecision,
            "GET_BACKGROUND_SERVICE_STATE" => ZeroMqRequestEvent.GetBackgroundServiceState,
            "GET_PROXY_CREDENTIALS" => ZeroMqRequestEvent.GetProxyCredentials,
            "SET_PROXY_CREDENTIALS" => ZeroMqRequestEvent.SetProxyCredentials,
            // Audit event
            "TRACK_AUDIT_EVENT" => ZeroMqRequestEvent.TrackAuditEvent,
            // GD SIO Project
            "ACTIVATE_PROJECT_FONTS_REQUEST" => ZeroMqRequestEvent.ActivateProjectFontsRequest,
            "DEACTIVATE_PROJECT_FONTS_REQUEST" => ZeroMqRequestEvent.DeactivateProjectFontsRequest,
            "SIO_PLUGIN_INSTALL" => ZeroMqRequestEvent.SioPluginInstall,
            "SIO_PLUGIN_UNINSTALL" => ZeroMqRequestEvent.SioPluginUninstall,
            // Panel config event
            "GET_PANEL_CONFIG" => ZeroMqRequestEvent.GetPanelConfig,
            "WRITE_DOCUMENT_PROJECT_ID_REQUEST" => ZeroMqRequestEvent.WriteDocumentProjectIdRequest,
            _ => throw new ArgumentException($"Unknown event name: {eventName}")
        };
    }

    /// <summary>
    /// Chooses the response event to send for a request that has already been parsed. Most requests
    /// map one-to-one to a response with the same stem. DeactivateUnusedFontsForBudget instead
    /// shares GetFontPerformanceBudgetResponse with GetFontPerformanceBudget, so both replies go
    /// out under the same event name.
    /// </summary>
    public static ZeroMqResponseEvent ToResponseEvent(this ZeroMqRequestEvent requestEvent)
    {
        // Requests with no case here throw ArgumentException. Among the members named in this
        // class, those are FontsSyncStatusUpdate, PlistChange, SwitchWorkspace, SioPathExists,
        // SioCopy and SioDelete; the first two parse but still have no reply type. For example,
        // "GET_VERSION_DETAILS" parses to GetVersionDetails, which maps to
        // GetVersionDetailsResponse, whose wire name then comes from
        // ZeroMqResponseEventExtensions.ToEventName.
        return requestEvent switch
        {
            ZeroMqRequestEvent.FetchFontMetaData => ZeroMqResponseEvent.FetchFontMetaDataResponse,
            ZeroMqRequestEvent.FontRequestAccess => ZeroMqResponseEvent.FontRequestAccessResponse,
            ZeroMqRequestEvent.ActivateDeactivateRemoteFontsRequest =>
                ZeroMqResponseEvent.ActivateDeactivateRemoteFontsResponse,
            
            ZeroMqRequestEvent.GetAuthStatus => ZeroMqResponseEvent.GetAuthStatusResponse,
            ZeroMqRequestEvent.GetDeviceInfo => ZeroMqResponseEvent.GetDeviceInfoResponse,
            ZeroMqRequestEvent.StartLogin => ZeroMqResponseEvent.StartLoginResponse,
            ZeroMqRequestEvent.CompleteLogin => ZeroMqResponseEvent.CompleteLoginResponse,
            ZeroMqRequestEvent.CancelLogin => ZeroMqResponseEvent.CancelLoginResponse,
            ZeroMqRequestEvent.RefreshToken => ZeroMqResponseEvent.RefreshTokenResponse,
            ZeroMqRequestEvent.RefreshUserInfo => ZeroMqResponseEvent.RefreshUserInfoResponse,
            ZeroMqRequestEvent.StartLogout => ZeroMqResponseEvent.StartLogoutResponse,

            ZeroMqRequestEvent.ActivateFontsRequest => ZeroMqResponseEvent.ActivateFontsResponse,
            ZeroMqRequestEvent.RefreshRemoteAssetList => ZeroMqResponseEvent.RefreshRemoteAssetListResponse,
            ZeroMqRequestEvent.GetAllFontsSyncStatus => ZeroMqResponseEvent.GetAllFontsSyncStatusResponse,
            ZeroMqRequestEvent.GetFontsSyncStatusByMdFives => ZeroMqResponseEvent.GetFontsSyncStatusByMdFivesResponse,

            // Next Gen Preference response event
            ZeroMqRequestEvent.GetNextGenPreferences => ZeroMqResponseEvent.GetNextGenPreferencesResponse,
            ZeroMqRequestEvent.SetNextGenPreference => ZeroMqResponseEvent.SetNextGenPreferenceResponse,

            ZeroMqRequestEvent.GetAllCleanupProgress => ZeroMqResponseEvent.GetAllCleanupProgressResponse,
            ZeroMqRequestEvent.GetSyncProgress => ZeroMqResponseEvent.GetSyncProgressResponse,

            ZeroMqRequestEvent.GetSimilarFonts => ZeroMqResponseEvent.GetSimilarFontsResponse,
            ZeroMqRequestEvent.FontDiff => ZeroMqResponseEvent.FontDiffResponse,
            ZeroMqRequestEvent.GetVersionDetails => ZeroMqResponseEvent.GetVersionDetailsResponse,

            ZeroMqRequestEvent.GetInstalledFontsMetadata => ZeroMqResponseEvent.GetInstalledFontsMetadataResponse,
            ZeroMqRequestEvent.GetOfflineState => ZeroMqResponseEvent.GetOfflineStateResponse,
            ZeroMqRequestEvent.RefreshInstalledFonts => ZeroMqResponseEvent.RefreshInstalledFontsResponse,
            // Font budget response events
            ZeroMqRequestEvent.GetFontPerformanceBudget => ZeroMqResponseEvent.GetFontPerformanceBudgetResponse,
            // Local fonts scan status response event
            ZeroMqRequestEvent.GetLocalFontsScanStatus => ZeroMqResponseEvent.GetLocalFontsScanStatusResponse,
            // Font cache cleanup response event
            ZeroMqRequestEvent.FontCacheCleanup => ZeroMqResponseEvent.FontCacheCleanupResponse,
            ZeroMqRequestEvent.FontCacheRestart => ZeroMqResponseEvent.FontCacheRestartResponse,
            // Analytics context response event
            ZeroMqRequestEvent.GetAnalyticsContextSnapshot => ZeroMqResponseEvent.GetAnalyticsContextSnapshotResponse,
            // Updater response event
            ZeroMqRequestEvent.GetUpdaterContext => ZeroMqResponseEvent.GetUpdaterContextResponse,
            // Deprecated blocked flag response events (PFTD-1194)
            ZeroMqRequestEvent.SetAppDeprecatedBlocked => ZeroMqResponseEvent.SetAppDeprecatedBlockedResponse,
            ZeroMqRequestEvent.GetAppDeprecatedBlocked => ZeroMqResponseEvent.GetAppDeprecatedBlockedResponse,
            ZeroMqRequestEvent.ClearAppDeprecatedBlocked => ZeroMqResponseEvent.ClearAppDeprecatedBlockedResponse,
            // Font budget unused cleanup response event (PFTD-1209) — returns updated budget
            ZeroMqRequestEvent.DeactivateUnusedFontsForBudget => ZeroMqResponseEvent.GetFontPerformanceBudgetResponse,
            // Conflict resolution response events (PFTD-1212)
            ZeroMqRequestEvent.GetActiveConflicts => ZeroMqResponseEvent.GetActiveConflictsResponse,
            ZeroMqRequestEvent.GetConflictResolutionHistory => ZeroMqResponseEvent.GetConflictResolutionHistoryResponse,
            ZeroMqRequestEvent.OverrideConflictDecision => ZeroMqResponseEvent.OverrideConflictDecisionResponse,
            ZeroMqRequestEvent.GetBackgroundServiceState => ZeroMqResponseEvent.GetBackgroundServiceStateResponse,
            ZeroMqRequestEvent.GetProxyCredentials => ZeroMqResponseEvent.GetProxyCredentialsResponse,
            ZeroMqRequestEvent.SetProxyCredentials => ZeroMqResponseEvent.SetProxyCredentialsResponse,
            // Audit event
            ZeroMqRequestEvent.TrackAuditEvent => ZeroMqResponseEvent.TrackAuditEventResponse,
            // GD SIO Project
            ZeroMqRequestEvent.ActivateProjectFontsRequest => ZeroMqResponseEvent.ActivateProjectFontsResponse,
            ZeroMqRequestEvent.DeactivateProjectFontsRequest => ZeroMqResponseEvent.DeactivateProjectFontsResponse,
            ZeroMqRequestEvent.SioPluginInstall => ZeroMqResponseEvent.SioPluginInstallResponse,
            ZeroMqRequestEvent.SioPluginUninstall => ZeroMqResponseEvent.SioPluginUninstallResponse,
            // Panel config response event
            ZeroMqRequestEvent.GetPanelConfig => ZeroMqResponseEvent.GetPanelConfigResponse,
            ZeroMqRequestEvent.WriteDocumentProjectIdRequest => ZeroMqResponseEvent.WriteDocumentProjectIdResponse,
            _ => throw new ArgumentException(
                $"No corresponding response event defined for request event: {requestEvent}")
        };
    }
}
