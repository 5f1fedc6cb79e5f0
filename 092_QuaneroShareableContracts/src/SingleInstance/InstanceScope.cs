namespace Quanero.Shareable.Contracts.SingleInstance;

/// <summary>
/// User is the zero value, so an unset scope means User.
/// </summary>
public enum InstanceScope
{
    User,
    System,

    // Other spellings used by callers: per-user/session scopes are User, machine-wide ones System.
    SessionLocal = User,
    CurrentSessionOnly = User,
    PerUser = User,
    Session = User,
    GlobalMachine = System,
    Global = System,
}
