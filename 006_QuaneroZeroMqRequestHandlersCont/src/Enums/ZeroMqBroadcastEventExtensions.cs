namespace Quanero.ZeroMqRequestHandlers.Contracts.Enums;

/// <summary>
/// Extension methods for broadcast event enum values.
/// Provides a single source of truth for the <c>eventType</c> wire name.
/// </summary>
public static class ZeroMqBroadcastEventExtensions
{
   /// <summary>
   /// Returns the SCREAMING_SNAKE_CASE wire name for this broadcast variant.
   /// </summary>
   /// <param name="eventType">Broadcast event enum value.</param>
   /// <returns>Wire event name string, e.g. "AUTH_STATE_CHANGED".</returns>
   public static string ToEventName(this ZeroMqBroadcastEvent eventType)
   {
      // Listed members keep their wire names even if the enum member is renamed. Unlisted members
      // fall back to ToString, which gives the member name as written, not SCREAMING_SNAKE_CASE.
      // An undefined numeric value gives its digits, such as "42". The wire name does not always
      // follow the member name.
      return eventType switch
      {
         ZeroMqBroadcastEvent.AuthStateChanged => "AUTH_STATE_CHANGED",
         ZeroMqBroadcastEvent.AccessTokenRefreshed => "ACCESS_TOKEN_REFRESHED",
         ZeroMqBroadcastEvent.UserInfoUpdated => "USER_INFO_UPDATED",
         ZeroMqBroadcastEvent.CleanupProgressChanged => "CLEANUP_PROGRESS_CHANGED",
         ZeroMqBroadcastEvent.SyncProgressChanged => "SYNC_PROGRESS_CHANGED",
         ZeroMqBroadcastEvent.OfflineStateChanged => "OFFLINE_STATE_CHANGED",
         ZeroMqBroadcastEvent.FontStateChanged => "FONT_STATE_CHANGED",
         ZeroMqBroadcastEvent.LocalFontsScanStatusChanged => "LOCAL_FONTS_SCAN_STATUS_CHANGED",
         ZeroMqBroadcastEvent.CreativeAppStateChanged => "CREATIVE_APP_STATE_CHANGED",
         ZeroMqBroadcastEvent.FontPerformanceBudgetChanged => "GET_FONT_PERFORMANCE_BUDGET_RESPONSE",
         ZeroMqBroadcastEvent.ActiveConflictsChanged => "ACTIVE_CONFLICTS_CHANGED",
         ZeroMqBroadcastEvent.ConflictResolutionAttemptChanged => "CONFLICT_RESOLUTION_ATTEMPT_CHANGED",
         ZeroMqBroadcastEvent.BackgroundServiceStateChanged => "BACKGROUND_SERVICE_STATE_CHANGED",
         _ => eventType.ToString()
      };
   }
}
