namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// PersonalFontMode 傷檔下架同步請求
/// </summary>
public class FontSyncUnsyncRequest
{
    public string Id { get; init; }
    public string UserId { get; init; }
    public string FontMd5 { get; init; }
    public string? StyleId { get; init; }
    public string RequestId { get; init; }
    public Enums.FontSyncUnsyncAction Action { get; init; }  // Unsync/RetryUnsync
    public Enums.RequestStatus Status { get; init; }  // Pending/InProgress/Completed/Failed
    /// <summary>
    /// Null when no error has been recorded; the first constructor leaves it unset.
    /// </summary>
    public Enums.FontSyncUnsyncErrorCode? ErrCode { get; init; }
    public string? ErrMessage { get; init; }
    /// <summary>
    /// Stays 0 unless the full constructor supplies a value.
    /// </summary>
    public int RetryCount { get; init; }
    /// <summary>
    /// The first constructor leaves this at default(DateTime), i.e. DateTime.MinValue with Kind
    /// Unspecified.
    /// </summary>
    public DateTime CreatedAt { get; init; }

    /// <summary>
    /// 新增同步下架請求
    /// </summary>
    /// <param name="id">資料表 ID</param>
    /// <param name="userId">USER</param>
    /// <param name="fontMd5">字型 MD5</param>
    /// <param name="styleId">字型 ID</param>
    /// <param name="action">行為（Unsync/RetryUnsync）</param>
    /// <param name="status">狀態（Pending/InProgress/Completed/Failed）</param>
    /// <param name="requestId">唯一性</param>
    public FontSyncUnsyncRequest(
        string id,
        string userId,
        string fontMd5,
        string? styleId,
        Enums.FontSyncUnsyncAction action,
        Enums.RequestStatus status,
        string requestId)
    {
        // Sets only these seven fields, so ErrCode and ErrMessage stay null, RetryCount 0 and
        // CreatedAt default.
        Id = id;
        UserId = userId;
        FontMd5 = fontMd5;
        StyleId = styleId;
        Action = action;
        Status = status;
        RequestId = requestId;
    }

    /// <summary>
    /// 取得 完整同步下架請求
    /// </summary>
    /// <param name="id">資料表 ID</param>
    /// <param name="userId">USER</param>
    /// <param name="fontMd5">字型 MD5</param>
    /// <param name="styleId">字型 ID</param>
    /// <param name="action">行為（Unsync/RetryUnsync）</param>
    /// <param name="status">狀態（Pending/InProgress/Completed/Failed）</param>
    /// <param name="requestId">唯一性</param>
    /// <param name="errCode">錯誤碼</param>
    /// <param name="errMessage">錯誤說明</param>
    /// <param name="retryCount">重試次數</param>
    /// <param name="createdAt">建立時間</param>
    public FontSyncUnsyncRequest(
        string id,
        string userId,
        string fontMd5,
        string styleId,
        Enums.FontSyncUnsyncAction action,
        Enums.RequestStatus status,
        Enums.FontSyncUnsyncErrorCode errCode,
        string errMessage,
        int retryCount,
        DateTime createdAt,
        string requestId)
    {
        Id = id;
        UserId = userId;
        FontMd5 = fontMd5;
        StyleId = styleId;
        Action = action;
        Status = status;
        ErrCode = errCode;
        ErrMessage = errMessage;
        RetryCount = retryCount;
        CreatedAt = createdAt;
        RequestId = requestId;
    }
}
