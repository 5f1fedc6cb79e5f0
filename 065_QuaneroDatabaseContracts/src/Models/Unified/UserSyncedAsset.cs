/*
 * Immutable record of one font's sync state for one user, with two constructors. The first derives
 * Id from the user and font hash and fills in missing timestamps with the current UTC time. The
 * second takes a stored Id and timestamps exactly as given. Both replace a null, empty or
 * whitespace correlation id with a freshly generated GUID string.
 */
using System;

namespace Quanero.Database.Contracts.Models.Unified
{
    public class UserSyncedAsset
    {
        public string Id { get; }
        public string UserId { get; }
        public string FontMd5 { get; }
        public bool IsSynced { get; }
        public DateTime LastActivityTime { get; }
        public int CursorId { get; }
        public bool IsProcessed { get; }
        public DateTime SyncStatusModifiedAt { get; }
        public DateTime ModifiedAt { get; }
        public string CorrelationId { get; }

        /// <summary>
        /// With no correlation id, each call gets a new GUID, so two such objects built this way
        /// never share one. The derived Id for user "u1" and hash "ab" is "u1|ab".
        /// </summary>
        public UserSyncedAsset(string userId, string fontMd5, bool isSynced, DateTime lastActivityTime, int cursorId, bool isProcessed, DateTime? syncStatusModifiedAt = null, DateTime? modifiedAt = null, string correlationId = null)
        {
            UserId = userId;
            FontMd5 = fontMd5;
            IsSynced = isSynced;
            LastActivityTime = lastActivityTime;
            CursorId = cursorId;
            IsProcessed = isProcessed;
            SyncStatusModifiedAt = syncStatusModifiedAt ?? DateTime.UtcNow;
            ModifiedAt = modifiedAt ?? DateTime.UtcNow;
            CorrelationId = string.IsNullOrWhiteSpace(correlationId) ? Guid.NewGuid().ToString() : correlationId;
            Id = CreateCompositeKey(userId, fontMd5);
        }

        /// <summary>
        /// The Id is taken as passed and not checked against CreateCompositeKey, so it need not
        /// equal userId|fontMd5.
        /// </summary>
        public UserSyncedAsset(string id, string userId, string fontMd5, bool isSynced, DateTime lastActivityTime, int cursorId, bool isProcessed, DateTime syncStatusModifiedAt, DateTime modifiedAt, string correlationId = null)
        {
            Id = id;
            UserId = userId;
            FontMd5 = fontMd5;
            IsSynced = isSynced;
            LastActivityTime = lastActivityTime;
            CursorId = cursorId;
            IsProcessed = isProcessed;
            SyncStatusModifiedAt = syncStatusModifiedAt;
            ModifiedAt = modifiedAt;
            CorrelationId = string.IsNullOrWhiteSpace(correlationId) ? Guid.NewGuid().ToString() : correlationId;
        }

        /// <summary>
        /// Joins the two values with a pipe, and null formats as empty text, so (null, "ab") gives
        /// "|ab". UserTempActivationRecord joins with an underscore, so keys from the two classes
        /// differ for the same pair.
        /// </summary>
        public static string CreateCompositeKey(string userId, string fontMd5)
        {
            return $"{userId}|{fontMd5}";
        }
    }
}
