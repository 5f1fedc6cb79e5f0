/*
 * Persists a user's id, email, tokens and company fields as a Realm object under the schema name
 * User, converting field by field to and from the UserDetails domain model.
 */
using Quanero.Database.Contracts.Models.Unified;

using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

[MapTo("User")]
public partial class UserDetailsDto : IRealmObject
{
    /// <summary>
    /// UserId is the Realm primary key, so each stored user needs a distinct id.
    /// </summary>
    [PrimaryKey]
    public string UserId { get; set; }

    public string Email { get; set; }

    public string RefreshToken { get; set; }

    public string AccessToken { get; set; }

    public string Ico { get; set; }

    public string CompanyId { get; set; }

    public string CompanyName { get; set; }

    public bool IsCurrent { get; set; }

    public UserDetailsDto(UserDetails data)
    {
        UserId = data.UserId;
        Email = data.Email;
        RefreshToken = data.RefreshToken;
        AccessToken = data.AccessToken;
        Ico = data.Ico;
        CompanyId = data.CompanyId;
        CompanyName = data.CompanyName;
        IsCurrent = data.IsCurrent;
    }

    public static UserDetailsDto FromDomain(UserDetails domainEntity)
    {
        return new UserDetailsDto(domainEntity);
    }

    public UserDetails ToDomain()
    {
        // Arguments are positional, so their order must match the UserDetails constructor;
        // swapping two strings, such as Ico and CompanyId, would still compile but cross their
        // values.
        return new UserDetails(UserId, Email, RefreshToken, AccessToken, Ico, CompanyId, CompanyName, IsCurrent);
    }

}
