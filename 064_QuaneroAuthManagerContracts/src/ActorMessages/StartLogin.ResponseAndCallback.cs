using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;

namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Response chứa URL redirect đến OAuth provider + AuthorizationClientInfo (chứa Guid nonce).
/// Type name luôn là "StartLoginResponse" bất kể implement provider nào.
/// </summary>
/// <param name="Success">True nếu khởi tạo OAuth flow thành công.</param>
/// <param name="AuthorizationUrl">URL provider redirect user đến (bắt buộc nếu Success).</param>
/// <param name="State">AuthorizationClientInfo chứa Guid nonce - gateway cache làm key để look up.</param>
/// <param name="ChallengeExpiresAt">Thời điểm challenge nonce sẽ bị AuthManager tự cleanup (ProviderTimeout).</param>
/// <param name="ErrorMessage">Mô tả lỗi nếu Success = false (BadRequest / InternalError).</param>
public sealed record StartLoginResponse(
    bool Success,
    string? AuthorizationUrl = null,
    AuthorizationClientInfo? State = null,
    DateTimeOffset? ChallengeExpiresAt = null,
    string? ErrorMessage = null);

/// <summary>
/// Internal event gửi từ gateway (callback endpoint) tới AuthManager khi OAuth provider redirect callback về.
/// Payload lấy nguyên từ query string, KHÔNG yêu cầu client (frontend) phải tham gia.
/// </summary>
/// <param name="AuthorizationCode">Authorization code provider trả về. Null nếu caller hủy hoặc error.</param>
/// <param name="State">Opaque state string để AuthManager look up pending challenge.</param>
/// <param name="ErrorCode">Provider error code nếu có (vd "access_denied"). Mutually exclusive với AuthorizationCode.</param>
/// <param name="ErrorDescription">Mô tả lỗi từ provider.</param>

public sealed record CompleteLogin(
    string? AuthorizationCode = null,
    string? State = null,
    string? ErrorCode = null,
    string? ErrorDescription = null)
{
    /// <summary>True nếu callback là error response (caller hủy, quyền bị chối).</summary>
    public bool IsError => !string.IsNullOrEmpty(ErrorCode);
}
