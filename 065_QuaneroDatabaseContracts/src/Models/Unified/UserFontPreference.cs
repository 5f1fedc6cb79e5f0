/*
 * A user's chosen activation for a font PsName, stored under an Id built from name and user.
 */
namespace Quanero.Database.Contracts.Models.Unified;

public class UserFontPreference
{
    public string Id { get; }

    public string PsName { get; }

    public string UserId { get; }

    public string PreferredActivationId { get; }

    public DateTime SetAtUtc { get; }

    public UserFontPreference(string psName, string userId, string preferredActivationId)
    {
        // Id comes from BuildId, so psName "Arial-Bold" and userId "u1" give "Arial-Bold_u1".
        // SetAtUtc is the moment of construction.
        Id = BuildId(psName, userId);
        PsName = psName;
        UserId = userId;
        PreferredActivationId = preferredActivationId;
        SetAtUtc = DateTime.UtcNow;
    }

    /// <summary>
    /// The rehydration path keeps the stored Id and timestamp as given.
    /// </summary>
    public UserFontPreference(string id, string psName, string userId, string preferredActivationId, DateTime setAtUtc)
    {
        Id = id;
        PsName = psName;
        UserId = userId;
        PreferredActivationId = preferredActivationId;
        SetAtUtc = setAtUtc;
    }

    public static string BuildId(string psName, string userId)
        => $"{psName}_{userId}";
}
