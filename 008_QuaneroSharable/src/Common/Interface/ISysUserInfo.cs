/*
 * Gives the current user's name and id, lists all users and maps a user name to an id.
 */
namespace Quanero.Sharable.Common.Interface;

public interface ISysUserInfo
{
    string CurrentUserName { get; }
    string CurrentUserId { get; }
    string[] GetAllUsers();
    string GetUserId(string userName);
}
