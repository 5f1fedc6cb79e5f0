/*
 * Extends current-user info with a list of OS users, user id lookup and profile paths.
 */
namespace Quanero.Shareable.Contracts.Interfaces;
public interface ISysUserInfo : ICurrentUserInfoProvider
{
    OsUserInfo[] GetAllUsers();
    string GetUserId(string userName);

    string GetProfilePath(OsUserInfo user);
}
