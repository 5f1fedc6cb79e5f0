namespace Quanero.AuthManager.Contracts.Enums;

/// <summary>
/// Sign-in lifecycle states. NotInitialized is zero, so a default value starts there.
/// </summary>
public enum AuthState
{
    NotInitialized,
    Initializing,
    LoggedOut,
    InitiatingLogin,
    LoggedIn,
    LoggingOut,
    SessionExpired,
    SwitchingWorkspace,
    Unknown,

    // Names the callers use for the same states; declared after them so ToString keeps the names above.
    Authenticated = LoggedIn,
    Valid = LoggedIn,
    PreparingWorkspaceSwitch = SwitchingWorkspace
}
