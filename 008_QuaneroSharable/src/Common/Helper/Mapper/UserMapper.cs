using Quanero.Database.Contracts.Models.Hls;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Helper.Mapper;

/// <summary>
/// Copies the signed-in user's record into the process-wide user information.
/// </summary>
public static class UserMapper
{
    /// <summary>
    /// Overwrites every listed field, so empty values in the record clear what was there. Fields
    /// not listed here keep their value.
    /// </summary>
    public static void MaptoUserInfo(UserDetail userDetail, IUserInfo userInfo)
    {
        userInfo.GlobalUserId = userDetail.GlobalUserId;
        userInfo.Email = userDetail.Email;
        userInfo.GlobalCustId = userDetail.GlobalCustomerId;
        userInfo.SapId = userDetail.SapId;
        userInfo.OrganizationName = userDetail.OrganizationName;
        userInfo.RoleString = userDetail.RoleString;
        userInfo.IsCompanyTrial = userDetail.IsCompanyTrial;
    }
}
