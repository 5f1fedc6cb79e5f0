using Quanero.Database.Contracts.Models.Unified;
using PropertyChanged;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

/// <summary>
/// PersonalFontMode 離線刪除同步請求 DTO（對應本地 Realm 與雲端 MongoDB）
/// </summary>
[MapTo("FontSyncUnsyncRequests")]
public partial class FontSyncUnsyncRequestDto : IRealmObject
{
    /// <summary>
    /// Id is the Realm primary key, so Realm keeps at most one stored row for each Id.
    /// </summary>
    [PrimaryKey]
    [DoNotNotify]
    public string Id { get; set; }

    [DoNotNotify]
    public string UserId { get; set; }

    [DoNotNotify]
    public string FontMd5 { get; set; }

    [DoNotNotify]
    public string StyleId { get; set; }
    
    [DoNotNotify]
    public string RequestId { get; set; }
    
    [DoNotNotify]
    public string Action { get; set; }

    [DoNotNotify]
    public string Status { get; set; }

    [DoNotNotify]
    public string? ErrCode { get; set; }

    [DoNotNotify]
    public string? ErrMessage { get; set; }

    [DoNotNotify]
    public int RetryCount { get; set; }

    [DoNotNotify]
    public DateTimeOffset CreatedAt { get; set; }

    /// <summary>
    /// 建構子（Realm 需要）
    /// </summary>
    public FontSyncUnsyncRequestDto() { }

    /// <summary>
    /// 用 Domain Model 轉成 DTO
    /// </summary>
    public FontSyncUnsyncRequestDto(FontSyncUnsyncRequest data)
    {
        Id = data.Id;
        UserId = data.UserId;
        FontMd5 = data.FontMd5;
        StyleId = data.StyleId;
        RequestId = data.RequestId;
        Action = data.Action.ToString();
        Status = data.Status.ToString();
        ErrCode = data.ErrCode.ToString();
        ErrMessage = data.ErrMessage;
        RetryCount = data.RetryCount;
        CreatedAt = data.CreatedAt;
    }

    /// <summary>
    /// 工廠方法：從 Domain → DTO
    /// </summary>
    public static FontSyncUnsyncRequestDto FromDomain(FontSyncUnsyncRequest data)
        => new(data);

    /// <summary>
    /// 轉回 Domain Model
    /// </summary>
    public FontSyncUnsyncRequest ToDomain()
    {
        // Parsing ignores case, so "unsync" matches Unsync. A null or unmatched string falls back
        // to the enum's default value instead of throwing.
        var errCode = Enum.TryParse(ErrCode, true, out Enums.FontSyncUnsyncErrorCode parsedErrCode) ? parsedErrCode : default;
        var action = Enum.TryParse(Action, true, out Enums.FontSyncUnsyncAction parseAction) ? parseAction : default;
        var status = Enum.TryParse(Status, true, out Enums.RequestStatus parsedStatus) ? parsedStatus : default;

        // A null StyleId or RequestId becomes an empty string before it is passed to the full
        // constructor.
        return new FontSyncUnsyncRequest(Id, UserId, FontMd5, StyleId ?? "", action, status, errCode, ErrMessage, RetryCount, CreatedAt.UtcDateTime, RequestId ?? "");
    }
}
