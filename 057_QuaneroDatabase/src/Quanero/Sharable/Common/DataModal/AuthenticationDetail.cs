namespace Quanero.Sharable.Common.DataModal;

/// <summary>
/// The signed-in user's stored authentication: user id, token, timestamps and whether it is the
/// active one.
/// </summary>
public record AuthenticationDetail(string GlobalUserId, string Token, DateTime CreatedAt, DateTime ModifiedAt, bool IsActive)
{
    public bool IsValidUser { get; init; } = true;
}
