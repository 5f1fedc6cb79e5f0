/*
 * Exposes the current user's id and name as read-only strings.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface ICurrentUserInfoProvider
{
    string CurrentUserId { get; }
    string CurrentUserName { get; }
}
