/*
 * Lists five actions with implicit values zero to four, in declared order.
 */
namespace Quanero.SignalActions.Contracts.Enums;

public enum SignalAction
{
    LogoutUser,
    RemoveUserWorkspace,
    RefreshToken,
    RefreshUserInfo,
    RefreshNetworkStatus,
}
