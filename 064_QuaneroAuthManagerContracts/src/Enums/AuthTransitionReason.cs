/*
 * Lists the reasons attached to auth state transitions. No member sets a value, so each takes its
 * position: None is 0 and is the enum's default.
 */
namespace Quanero.AuthManager.Contracts.Enums;

public enum AuthTransitionReason
{
    None,
    InitializationCompleted,
    LoginStarted,
    LoginCompleted,
    LoginTimedOut,
    LoginFailed,
    LoginCancelled,
    LogoutStarted,
    LogoutCompleted,
    SessionExpired,
    AddingWorkspace,
    SwitchingWorkspace,
    RemovingWorkspace,
    WorkspaceRemoved,
    SwitchComplete,
    LogoutFailed,
    EmailMismatch,

    // Reasons the auth manager reports.
    ApiRequestedLogout,
    /// <summary>
    /// These later reasons are separate values, not aliases as in AuthState. ApiRequestedLogout is
    /// 17 and AuthenticationExpired 18, so reordering shifts their numbers.
    /// </summary>
    AuthenticationExpired,
    InitializationNoSession,
    LoginFailedWithWorkspaceFailure,
    LoginInitiate,
    PkceValidationFailed,
    StartLoginAfterLogin,
    StartLoginAfterSessionExpired,
    SwitchWorkspaceRequested,
    WorkspaceRemovedRequested,
    WorkspaceRemovedSuccessfully,
    WorkspaceSelectionChanged,
    WorkspaceSwitched
}
