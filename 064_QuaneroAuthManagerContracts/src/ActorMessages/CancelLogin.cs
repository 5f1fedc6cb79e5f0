namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Message tell từ gateway forward để cancel pending OAuth challenge (user hủy giữa chừng, FE cancel, retry login).
/// Common cho mọi provider — token không lưu trong auth_service, không cần invalidate token.
/// </summary>
public sealed record CancelLogin();

/// <summary>
/// Response cho CancelLogin. Boolean + message format đồng nhất với các Response khác trong gateway.
/// </summary>
/// <param name="Success">True nếu pending challenge đã được cleanup.</param>
/// <param name="ErrorMessage">Mô tả lỗi nếu Success = false.</param>
public sealed record CancelLoginResponse(
    bool Success,
    string? ErrorMessage = null);
