using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

/// <summary>
/// This type implements ICurrentUserInfoProvider so the Mac socket provider's cast succeeds.
/// CurrentUserId goes through GetUserId, so overriding CurrentUserName also changes the id.
/// </summary>
public abstract class SysUserInfoBase : ISysUserInfo, ICurrentUserInfoProvider
{
    /// <summary>
    /// The current user's account name.
    /// </summary>
    public virtual string CurrentUserName => Environment.UserName;

    /// <summary>
    /// The current user's OS-level user ID.
    /// Derived from <see cref="CurrentUserName"/> via <see cref="GetUserId"/>.
    /// </summary>
    public virtual string CurrentUserId => GetUserId(CurrentUserName);

    /// <summary>
    /// Returns all local user accounts on this machine.
    /// </summary>
    public abstract OsUserInfo[] GetAllUsers();

    /// <summary>
    /// Returns the OS-level user ID string for the given user account name.
    /// </summary>
    public abstract string GetUserId(string userName);

    /// <summary>
    /// Returns the OS-level home/profile directory path for the given user account.
    /// </summary>
    public abstract string GetProfilePath(OsUserInfo user);
}
