using Quanero.AuthManager.Contracts.Enums;

namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Tell message từ gateway forward khi cần refresh access token mới.
/// Refresh token là HttpOnly cookie tự động gửi theo mọi request — gateway extension lấy ra rồi đưa vào message.
/// </summary>
public sealed record RefreshToken();

/// <summary>
/// Response cho RefreshToken — flat với ErrorCode enum.
/// </summary>
/// <param name="Success">True nếu rotation thành công.</param>
/// <param name="AccessToken">Access token MỚI chỉ có when Success = true.</param>
/// <param name="AccessTokenExpiresAt">Thời điểm access token mới hết hạn chỉ có when Success = true.</param>
/// <param name="ErrorCode">Loại lỗi có when Success = false.</param>
/// <param name="ErrorMessage">Mô tả lỗi có when Success = false.</param>
public sealed record RefreshTokenResponse(
    bool Success,
    string? AccessToken = null,
    DateTimeOffset? AccessTokenExpiresAt = null,
    TokenRefreshErrorCode? ErrorCode = null,
    string? ErrorMessage = null);
