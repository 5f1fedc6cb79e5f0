/*
 * Declares two enums: request events that clients send and response events the handlers return.
 * Both use implicit values that count up from 0, and each ends with alias members that reuse
 * earlier values under the alternative names used elsewhere in the code. The two enums are not
 * numbered in parallel, so a request's number does not identify its response.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.Enums
{
    /// <summary>
    /// Enumerates the available request events.
    /// </summary>
    public enum ZeroMqRequestEvent
    {
        //Request fetching of font metadata
        FetchFontMetaData,
        /// <summary>
        /// FetchFontMetaData is 0, so this member is 1 and SwitchWorkspace is 11. Inserting a
        /// member anywhere above the alias block shifts every later value, which affects any code
        /// that stores or compares the numbers.
        /// </summary>
        ActivateDeactivateRemoteFontsRequest,
        FontRequestAccess,
        GetAuthStatus,
        GetDeviceInfo,
        StartLogin,
        CompleteLogin,
        CancelLogin,
        RefreshToken,
        RefreshUserInfo,
        StartLogout,
        SwitchWorkspace,
        // New activation/deactivation request types from SFMS
        ActivateFontsRequest,
        // Font List
        RefreshRemoteAssetList,
        // Font State Sync
        GetAllFontsSyncStatus,
        GetFontsSyncStatusByMdFives,
        /// <summary>
        /// FontsSyncStatusUpdate (16) has no ...Response counterpart in ZeroMqResponseEvent.
        /// </summary>
        FontsSyncStatusUpdate,
        GetAllCleanupProgress,
        GetSyncProgress,
        // Sio API requests
        SioPathExists,
        SioCopy,
        SioDelete,
        GetSimilarFonts,
        FontDiff,
        GetVersionDetails,
        GetInstalledFontsMetadata,
        GetOfflineState,
        GetNextGenPreferences,
        SetNextGenPreference,
        /// <summary>
        /// PlistChange has no matching member in ZeroMqResponseEvent.
        /// </summary>
        PlistChange,
        RefreshInstalledFonts,
        GetFontPerformanceBudget,
        GetLocalFontsScanStatus,
        FontCacheCleanup,
        FontCacheRestart,
        GetAnalyticsContextSnapshot,
        GetUpdaterContext,
        SetAppDeprecatedBlocked,
        GetAppDeprecatedBlocked,
        ClearAppDeprecatedBlocked,
        /// <summary>
        /// DeactivateUnusedFontsForBudget also has no matching member in ZeroMqResponseEvent.
        /// </summary>
        DeactivateUnusedFontsForBudget,
        // Font Conflict Resolution
        GetActiveConflicts,
        GetConflictResolutionHistory,
        OverrideConflictDecision,
        GetBackgroundServiceState,
        // Proxy State Persistence
        GetProxyCredentials,
        SetProxyCredentials,
        TrackAuditEvent,
        // Project-scoped font operations (AdobeFonts CC integration)
        ActivateProjectFontsRequest,
        DeactivateProjectFontsRequest,
        // SIO plugin lifecycle (install/uninstall)
        SioPluginInstall,
        SioPluginUninstall,
        /// <summary>
        /// ZeroMqResponseEvent also declares a member named GetPanelConfig, which is the response
        /// value there, so qualify the name with its enum type.
        /// </summary>
        GetPanelConfig,
        // Document projectId write-back after cloud font activation
        WriteDocumentProjectIdRequest,

        // Names the request coordinator uses for the same events (same values, same wire names).
        PluginRequestReceived = FetchFontMetaData,
        /// <summary>
        /// Each alias is the same constant as its target. A switch can therefore list only one name
        /// from each pair as a case label, because listing both is a duplicate case.
        /// </summary>
        ActivateDeactivateRemoteFonts = ActivateDeactivateRemoteFontsRequest,
        RequestAccess = FontRequestAccess,
        ActivateFonts = ActivateFontsRequest,
        SimilarFonts = GetSimilarFonts,
        ActivateProjectFonts = ActivateProjectFontsRequest,
        DeactivateProjectFonts = DeactivateProjectFontsRequest,
        /// <summary>
        /// The new alias names appear only here, and each shares its value with the member on its
        /// right.
        /// </summary>
        WriteDocumentProjectId = WriteDocumentProjectIdRequest
    }

    /// <summary>
    /// Enumerates the available response events.
    /// </summary>
    public enum ZeroMqResponseEvent
    {
        /// <summary>
        /// Values start at 0 and match the request numbering only through ActivateFontsResponse
        /// (12). After that the order differs.
        /// </summary>
        FetchFontMetaDataResponse,
        ActivateDeactivateRemoteFontsResponse,
        FontRequestAccessResponse,
        GetAuthStatusResponse,
        GetDeviceInfoResponse,
        StartLoginResponse,
        CompleteLoginResponse,
        CancelLoginResponse,
        RefreshTokenResponse,
        RefreshUserInfoResponse,
        StartLogoutResponse,
        SwitchWorkspaceResponse,
        // New activation/deactivation response types from SFMS
        ActivateFontsResponse,
        // Font State Sync
        GetAllFontsSyncStatusResponse,
        GetFontsSyncStatusByMdFivesResponse,
        /// <summary>
        /// RefreshRemoteAssetListResponse is 15, while RefreshRemoteAssetList in requests is 13,
        /// because two sync-status responses come before it here.
        /// </summary>
        RefreshRemoteAssetListResponse,
        GetAllCleanupProgressResponse,
        GetSyncProgressResponse,
        // Sio API responses
        SioPathExistsResponse,
        SioCopyResponse,
        SioDeleteResponse,
        GetSimilarFontsResponse,
        FontDiffResponse,
        GetVersionDetailsResponse,
        GetInstalledFontsMetadataResponse,
        GetOfflineStateResponse,
        GetNextGenPreferencesResponse,
        SetNextGenPreferenceResponse,
        RefreshInstalledFontsResponse,
        GetFontPerformanceBudgetResponse,
        GetLocalFontsScanStatusResponse,
        FontCacheCleanupResponse,
        FontCacheRestartResponse,
        GetAnalyticsContextSnapshotResponse,
        GetUpdaterContextResponse,
        SetAppDeprecatedBlockedResponse,
        GetAppDeprecatedBlockedResponse,
        ClearAppDeprecatedBlockedResponse,
        // Font Conflict Resolution
        GetActiveConflictsResponse,
        GetConflictResolutionHistoryResponse,
        OverrideConflictDecisionResponse,
        GetBackgroundServiceStateResponse,
        // Proxy State Persistence
        GetProxyCredentialsResponse,
        SetProxyCredentialsResponse,
        TrackAuditEventResponse,
        // Project-scoped font operations (AdobeFonts CC integration)
        ActivateProjectFontsResponse,
        DeactivateProjectFontsResponse,
        // SIO plugin lifecycle (install/uninstall)
        SioPluginInstallResponse,
        SioPluginUninstallResponse,
        GetPanelConfigResponse,
        // Document projectId write-back response
        WriteDocumentProjectIdResponse,

        // Names the handlers use for the same responses (same values, same wire names).
        InstalledFontsReceived = FetchFontMetaDataResponse,
        /// <summary>
        /// ActivateDeactivateResponse is the same value as ActivateDeactivateRemoteFontsResponse
        /// (1), so equality checks treat the two names as one event.
        /// </summary>
        ActivateDeactivateResponse = ActivateDeactivateRemoteFontsResponse,
        FontRequestAccessResult = FontRequestAccessResponse,
        FontActivationResult = ActivateFontsResponse,
        FontSyncStatusResponse = GetAllFontsSyncStatusResponse,
        FontSyncStatusByMdFivesResponse = GetFontsSyncStatusByMdFivesResponse,
        /// <summary>
        /// The upper-case SYSTEM_IO_BRIDGE names are aliases of the Sio...Response members. For
        /// example, SYSTEM_IO_BRIDGE_COPY_RESPONSE == SioCopyResponse is true.
        /// </summary>
        SYSTEM_IO_BRIDGE_PATH_EXISTS_RESPONSE = SioPathExistsResponse,
        SYSTEM_IO_BRIDGE_COPY_RESPONSE = SioCopyResponse,
        SYSTEM_IO_BRIDGE_DELETE_RESPONSE = SioDeleteResponse,
        SYSTEM_IO_BRIDGE_PLUGIN_INSTALL_RESPONSE = SioPluginInstallResponse,
        SYSTEM_IO_BRIDGE_PLUGIN_UNINSTALL_RESPONSE = SioPluginUninstallResponse,
        SimilarFontsResponse = GetSimilarFontsResponse,
        FontDiffResult = FontDiffResponse,
        OfflineState = GetOfflineStateResponse,
        /// <summary>
        /// GetNextGenPreferences here is a response value, distinct from the request member with
        /// the same name in ZeroMqRequestEvent. The same holds for SetNextGenPreference.
        /// </summary>
        GetNextGenPreferences = GetNextGenPreferencesResponse,
        SetNextGenPreference = SetNextGenPreferenceResponse,
        FontCacheCleanupCompleted = FontCacheCleanupResponse,
        FontCacheRestartCompleted = FontCacheRestartResponse,
        GetAnalyticsContextSnapshotSuccessful = GetAnalyticsContextSnapshotResponse,
        /// <summary>
        /// GET_UPDATER_CONTEXT is the response value that pairs with the GetUpdaterContext request.
        /// </summary>
        GET_UPDATER_CONTEXT = GetUpdaterContextResponse,
        AppDeprecatedBlockedZmqMutationResponse = SetAppDeprecatedBlockedResponse,
        AppDeprecatedBlockedZmqGetResponse = GetAppDeprecatedBlockedResponse,
        AppDeprecatedBlockedZmqClearResponse = ClearAppDeprecatedBlockedResponse,
        ProxyCredentialsGetResponse = GetProxyCredentialsResponse,
        ProxyCredentialsSetResponse = SetProxyCredentialsResponse,
        TRACK_AUDIT_EVENT = TrackAuditEventResponse,
        ACTIVATE_PROJECT_FONTS_RESPONSE = ActivateProjectFontsResponse,
        DEACTIVATE_PROJECT_FONTS_RESPONSE = DeactivateProjectFontsResponse,
        /// <summary>
        /// This GetPanelConfig is the response alias for GetPanelConfigResponse, not the request
        /// member of that name.
        /// </summary>
        GetPanelConfig = GetPanelConfigResponse
    }

}
