using Quanero.AuthManager.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Response cho CompleteLogin. Sau khi exchange code thành công, AuthManager đã upsert user vào DB
/// (auth_service) và trả access token. Refresh token được ghi thẳng vào HttpContext.Response qua gateway IStateProvider → không bao giờ rời khỏi gateway.
/// </summary>
/// <param name="Success">True nếu login complete.</param>
/// <param name="User">Thông tin user vừa được upsert/sync (chỉ có khi Success = true).</param>
/// <param name="AccessToken">JWT access token (chỉ có khi Success = true).</param>
/// <param name="AccessTokenExpiresAt">Thời điểm access token hết hạn (chỉ có khi Success = true).</param>
/// <param name="ErrorCode">Mã lỗi nếu OAuth exchange / upsert user fail.</param>
/// <param name="ErrorMessage">Mô tả lỗi nếu Success = false.</param>
public sealed record CompleteLoginResponse(
    bool Success,
    UserInfo? User = null,
    string? AccessToken = null,
    DateTimeOffset? AccessTokenExpiresAt = null,
    LoginErrorCode? ErrorCode = null,
    string? ErrorMessage = null);
