/*
 * Immutable pairing of a user and a font hash under a string Id, which is either derived as
 * userId_fontMd5 or supplied by the caller.
 */
namespace Quanero.Database.Contracts.Models.Unified
{
    public class UserTempActivationRecord
    {
        public UserTempActivationRecord(string userId, string fontMd5)
        {
            Id = CreateCompositeKey(userId, fontMd5);
            UserId = userId;
            FontMd5 = fontMd5;
        }
        public string Id { get; }
        public string UserId { get; }
        public string FontMd5 { get; }

        /// <summary>
        /// Chains to the two-argument constructor, which sets the derived Id, then overwrites it.
        /// The passed id therefore always wins, even when it is null.
        /// </summary>
        public UserTempActivationRecord(string id, string userId, string fontMd5) : this(userId, fontMd5)
        {
            Id = id;
        }

        private static string CreateCompositeKey(string userId, string fontMd5)
        {
            return $"{userId}_{fontMd5}";
        }
    }
}
