namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Message gửi từ gateway forward tới AuthManager để đồng bộ lại thông tin user khi state phía downstream thay đổi.
/// Request body rỗng — user context lấy từ sender.
/// </summary>
public sealed record RefreshUserInfo();
