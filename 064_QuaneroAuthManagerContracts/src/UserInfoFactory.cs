/*
 * Builds a UserInfo from a UserProfile plus the given Auth0 user and organization ids.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.AuthManager.Contracts;

public static class UserInfoFactory
{
    public static UserInfo FromUserProfile(UserProfile profile, string auth0UserId, string auth0CompanyId)
    {
        var userUniqueId = profile.Id.ToString();
        // Trim removes the stray space when one part is empty, e.g. first name "Ann" with an empty
        // last name gives "Ann".
        var name = $"{profile.User.FirstName} {profile.User.LastName}".Trim();
        var customerId = profile.Customer.Id;
        var email = profile.User.Email;

        // UserId and GlobalUserId both take the profile id, while UniqueUserId takes the nested
        // user's id. RoleName is null when the profile has no role.
        return new UserInfo
        {
            UserId = userUniqueId,
            GlobalCustomerId = customerId,
            GlobalUserId = userUniqueId,
            UniqueUserId = profile.User.Id.ToString(),
            Email = email,
            Name = name,
            Auth0UserId = auth0UserId,
            Auth0OrganizationId = auth0CompanyId,
            CompanyName = profile.Customer.Name,
            IsTrialCompany = profile.Customer.IsTrial,
            RoleName = profile.Role?.Name,
            RawProfile = profile.RawJson
        };
    }
}
