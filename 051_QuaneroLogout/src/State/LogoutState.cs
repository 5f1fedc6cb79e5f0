/*
 * Names the stages of the logout FSM, from the initial request through cleanup or error.
 */
namespace Quanero.Logout.State
{
    public enum LogoutState
    {
        InitializingLogout,
        FetchAuthenticationDataFromDBFinished,
        CallLogoutApiFinished,
        UpdateDatabaseFinished,
        LogoutProcessFinished,
        CleanUp,
        ErrorStateLogout
    }
}
