using Quanero.Database.Contracts.Models.Unified;
using PropertyChanged;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

[MapTo("Sessions")]
public partial class SessionRecordDto : IRealmObject
{
    [PrimaryKey] [DoNotNotify] public string UserId { get; set; } = string.Empty;

    [DoNotNotify] public bool IsActive { get; set; }

    [DoNotNotify] public DateTimeOffset LastLoginAt { get; set; } = DateTimeOffset.MinValue;

    [DoNotNotify] public DateTimeOffset LastAccessedAt { get; set; } = DateTimeOffset.MinValue;

    [DoNotNotify] public SessionUserInfoDto UserInfo { get; set; }

    [DoNotNotify] public string LoginSessionId { get; set; } = string.Empty;

    [DoNotNotify] public string WorkspaceVisitId { get; set; } = string.Empty;

    /// <summary>
    /// Realm needs a parameterless constructor to create objects it reads back from the database.
    /// </summary>
    public SessionRecordDto()
    {
    }

    public SessionRecordDto(SessionRecord data)
    {
        UserId = data.UserId;
        IsActive = data.IsActive;
        // The domain time is given a zero offset, so it is treated as UTC; a DateTime of Local
        // kind throws here unless the machine's offset is zero.
        LastLoginAt = new DateTimeOffset(data.LastLoginAt, TimeSpan.Zero);
        LastAccessedAt = new DateTimeOffset(data.LastAccessedAt, TimeSpan.Zero);
        UserInfo = new SessionUserInfoDto(data.UserInfo);
        LoginSessionId = data.LoginSessionId;
        WorkspaceVisitId = data.WorkspaceVisitId;
    }

    public static SessionRecordDto FromDomain(SessionRecord data)
    {
        return new SessionRecordDto(data);
    }

    public SessionRecord ToDomain()
    {
        // A stored record may lack user info; a null value maps to UserInfo.Empty rather than
        // failing.
        var userInfo = UserInfo == null ? Quanero.Database.Contracts.Models.Unified.UserInfo.Empty : UserInfo.ToDomain();

        return new SessionRecord(
            UserId,
            IsActive,
            LastLoginAt.UtcDateTime,
            LastAccessedAt.UtcDateTime,
            userInfo,
            LoginSessionId,
            WorkspaceVisitId
        );
    }
}
