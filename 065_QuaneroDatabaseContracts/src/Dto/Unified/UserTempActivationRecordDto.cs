/*
 * Converts user temp activation records between the domain model and a Realm object stored as
 * "UserTempActivationRecords", copying Id, UserId and FontMd5 both ways.
 */
using Quanero.Database.Contracts.Models.Unified;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

[MapTo("UserTempActivationRecords")]
public partial class UserTempActivationRecordDto : IRealmObject
{
    /// <summary>
    /// Id is the Realm primary key, so it identifies each stored record.
    /// </summary>
    [PrimaryKey] public string Id { get; set; } = string.Empty;
    public string UserId { get; set; } = string.Empty;
    public string FontMd5 { get; set; } = string.Empty;

    /// <summary>
    /// Realm needs a parameterless constructor to materialize stored objects.
    /// </summary>
    public UserTempActivationRecordDto()
    {
    }

    public UserTempActivationRecordDto(UserTempActivationRecord data)
    {
        Id = data.Id;
        UserId = data.UserId;
        FontMd5 = data.FontMd5;
    }

    public static UserTempActivationRecordDto FromDomain(UserTempActivationRecord data)
        => new UserTempActivationRecordDto(data);

    /// <summary>
    /// Passes Id, UserId and FontMd5 positionally, so their order must match the domain
    /// constructor.
    /// </summary>
    public UserTempActivationRecord ToDomain()
        => new UserTempActivationRecord(Id, UserId, FontMd5);
}
