/*
 * Turns an incoming ZeroMQ message, received as a ZeroMqMessageReceived, into the typed request
 * object for one kind of operation. Every method takes that same raw message type but returns a
 * different request type. A caller that already knows which operation a message names must pick
 * the matching method. The interface holds no state and sets no order between calls, and what
 * counts as a valid message or how a failure surfaces is left to the implementation.
 */
using Quanero.FontCacheCleanup.Contracts.Models;
using Quanero.SystemIOBridge.Contracts.Models;
using Quanero.Sync.Contracts.ActorMessages;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Contracts.Interfaces;

/// <summary>
/// The returned request types come from several contract namespaces imported above, so any
/// implementation depends on all of them. Adding an operation means adding a method here and its
/// return type in one of those namespaces.
/// </summary>
public interface IZeroMqMessageValidator
{
    /// <summary>
    /// Activation and deactivation of remote fonts share one request type here, separate from the
    /// direct activation request parsed further down.
    /// </summary>
    ActivateDeactivateRemoteFontsRequest ValidateAndParseActivationRequest(ZeroMqMessageReceived message);

    FontMetaDataApiRequest ValidateAndParseFetchMetadataRequest(ZeroMqMessageReceived message);

    FontRequestAccessData ValidateAndParseFontRequestAccess(ZeroMqMessageReceived message);

    ZeroMqGetAuthStatusRequest ValidateAndParseGetAuthStatusRequest(ZeroMqMessageReceived message);

    ZeroMqGetDeviceInfoRequest ValidateAndParseGetDeviceInfoRequest(ZeroMqMessageReceived message);

    ZeroMqStartLoginRequest ValidateAndParseStartLoginRequest(ZeroMqMessageReceived message);

    ZeroMqStartLogoutRequest ValidateAndParseStartLogoutRequest(ZeroMqMessageReceived message);

    ZeroMqSwitchWorkspaceRequest ValidateAndParseSwitchWorkspaceRequest(ZeroMqMessageReceived message);

    ZeroMqCompleteLoginRequest ValidateAndParseCompleteLoginRequest(ZeroMqMessageReceived message);

    ZeroMqCancelLoginRequest ValidateAndParseCancelLoginRequest(ZeroMqMessageReceived message);

    ZeroMqRefreshTokenRequest ValidateAndParseRefreshTokenRequest(ZeroMqMessageReceived message);

    ZeroMqRefreshUserInfoRequest ValidateAndParseRefreshUserInfoRequest(ZeroMqMessageReceived message);

    /// <summary>
    /// Reads the same message type as the activation and deactivation method at the top but yields
    /// a different request type, so the two are not interchangeable.
    /// </summary>
    DirectFontActivationRequest ValidateAndParseFontActivationRequest(ZeroMqMessageReceived message);

    ZeroMqGetAllFontsSyncStatusRequest ValidateAndParseGetAllFontsSyncStatusRequest(ZeroMqMessageReceived message);

    ZeroMqGetFontsSyncStatusByMdFivesRequest ValidateAndParseGetFontsSyncStatusByMdFivesRequest(ZeroMqMessageReceived message);

    ZeroMqRefreshRemoteAssetListRequest ValidateAndParseRefreshRemoteAssetListRequest(ZeroMqMessageReceived message);

    ZeroMqGetAllCleanupProgressRequest ValidateAndParseGetAllCleanupProgressRequest(ZeroMqMessageReceived message);

    ZeroMqGetSyncProgressRequest ValidateAndParseGetSyncProgressRequest(ZeroMqMessageReceived message);

    ZeroMqGetNextGenPreferencesRequest ValidateAndParseGetNextGenPreferencesRequest(ZeroMqMessageReceived message);

    PathExistsRequest ValidateAndParsePathExistsRequest(ZeroMqMessageReceived message);

    /// <summary>
    /// Path existence, copy and delete each get their own method and request type rather than one
    /// file-operation request with a mode.
    /// </summary>
    CopyRequest ValidateAndParseCopyRequest(ZeroMqMessageReceived message);

    DeleteRequest ValidateAndParseDeleteRequest(ZeroMqMessageReceived message);

    SimilarFontsRequestData ValidateAndParseSimilarFontsRequest(ZeroMqMessageReceived message);

    GetVersionDetailsRequestData ValidateAndParseGetVersionDetailsRequest(ZeroMqMessageReceived message);

    FontDiffRequestData ValidateAndParseFontDiffRequest(ZeroMqMessageReceived message);

    WriteDocumentProjectIdRequestData ValidateAndParseWriteDocumentProjectIdRequest(ZeroMqMessageReceived message);

    ZeroMqGetInstalledFontsMetadata ValidateAndParseGetInstalledFontsMetadataRequest(ZeroMqMessageReceived message);

    ZeroMqSetNextGenPreferenceRequest ValidateAndParseSetNextGenPreferenceRequest(ZeroMqMessageReceived message);

    ZeroMqGetOfflineStateRequest ValidateAndParseGetOfflineStateRequest(ZeroMqMessageReceived message);

    ZeroMqPlistChangeRequest ValidateAndParsePlistChangeRequest(ZeroMqMessageReceived message);

    ZeroMqRefreshInstalledFontsRequest ValidateAndParseRefreshInstalledFontsRequest(ZeroMqMessageReceived message);

    ZeroMqGetFontPerformanceBudgetRequest ValidateAndParseGetFontPerformanceBudgetRequest(ZeroMqMessageReceived message);

    ZeroMqGetLocalFontsScanStatusRequest ValidateAndParseGetLocalFontsScanStatusRequest(ZeroMqMessageReceived message);

    FontCacheCleanupRequest ValidateAndParseFontCacheCleanupRequest(ZeroMqMessageReceived message);

    FontCacheRestartRequest ValidateAndParseFontCacheRestartRequest(ZeroMqMessageReceived message);

    ZeroMqGetAnalyticsContextSnapshotRequest ValidateAndParseGetAnalyticsContextSnapshotRequest(ZeroMqMessageReceived message);

    ZeroMqGetUpdaterContextRequest ValidateAndParseGetUpdaterContextRequest(ZeroMqMessageReceived message);

    ZeroMqGetAppDeprecatedBlockedRequest ValidateAndParseGetAppDeprecatedBlockedRequest(ZeroMqMessageReceived message);

    /// <summary>
    /// Get, clear and set of the deprecated-blocked state are three separate methods with three
    /// return types, so each operation must be routed to its own method.
    /// </summary>
    ZeroMqClearAppDeprecatedBlockedRequest ValidateAndParseClearAppDeprecatedBlockedRequest(ZeroMqMessageReceived message);

    ZeroMqSetAppDeprecatedBlockedRequest ValidateAndParseSetAppDeprecatedBlockedRequest(ZeroMqMessageReceived message);

    ZeroMqDeactivateUnusedFontsForBudgetRequest ValidateAndParseDeactivateUnusedFontsForBudgetRequest(ZeroMqMessageReceived message);

    ZeroMqGetActiveConflictsRequest ValidateAndParseGetActiveConflictsRequest(ZeroMqMessageReceived message);

    ZeroMqGetConflictResolutionHistoryRequest ValidateAndParseGetConflictResolutionHistoryRequest(ZeroMqMessageReceived message);

    ZeroMqOverrideConflictDecisionRequest ValidateAndParseOverrideConflictDecisionRequest(ZeroMqMessageReceived message);

    ZeroMqGetBackgroundServiceStateRequest ValidateAndParseGetBackgroundServiceStateRequest(ZeroMqMessageReceived message);

    /// <summary>
    /// Reading and writing proxy credentials are split into two methods with separate request
    /// types.
    /// </summary>
    ZeroMqGetProxyCredentialsRequest ValidateAndParseGetProxyCredentialsRequest(ZeroMqMessageReceived message);

    ZeroMqSetProxyCredentialsRequest ValidateAndParseSetProxyCredentialsRequest(ZeroMqMessageReceived message);

    /// <summary>
    /// Install and uninstall each return their own request type rather than sharing one with a
    /// flag.
    /// </summary>
    PluginInstallRequest ValidateAndParsePluginInstallRequest(ZeroMqMessageReceived message);

    PluginUninstallRequest ValidateAndParsePluginUninstallRequest(ZeroMqMessageReceived message);

    ZeroMqGetPanelConfigRequest ValidateAndParseGetPanelConfigRequest(ZeroMqMessageReceived message);

    /// <summary>
    /// As with every method here, the only input is the received message, so any context the
    /// request needs must be carried inside it.
    /// </summary>
    ZeroMqTrackAuditEventRequest ValidateAndParseTrackAuditEventRequest(ZeroMqMessageReceived message);
}
