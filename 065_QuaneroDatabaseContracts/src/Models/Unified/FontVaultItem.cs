/*
 * Records that a user holds a font, identified by its MD5, in their vault. The record is stored
 * under an Id built from the user and the MD5.
 */
namespace Quanero.Database.Contracts.Models.Unified;

public class FontVaultItem
{
    /// <summary>
    /// Composite key: userId|md5
    /// </summary>
    public string Id { get; }
    public string UserId { get; }
    public string Md5 { get; }
    public DateTime ModifiedAt { get; }

    public FontVaultItem(string userId, string md5, DateTime? modifiedAt = null)
    {
        UserId = userId;
        Md5 = md5;
        ModifiedAt = modifiedAt ?? DateTime.UtcNow;
        // Id is computed last from the same inputs. For example, userId "u1" and md5 "ab12" give
        // "u1|ab12". An omitted modifiedAt becomes the current UTC time.
        Id = CreateCompositeKey(userId, md5);
    }

    // For deserialization
    public FontVaultItem(string id, string userId, string md5, DateTime modifiedAt)
    {
        // The stored Id is kept as given, not recomputed, so it is not checked against
        // CreateCompositeKey.
        Id = id;
        UserId = userId;
        Md5 = md5;
        ModifiedAt = modifiedAt;
    }

    public static string CreateCompositeKey(string userId, string md5)
        => $"{userId}|{md5}";
}
