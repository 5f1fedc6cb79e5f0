namespace Quanero.Database.Contracts.Enums;

/// <summary>
/// Defines the scope of font activation in QUANERO.
///
/// A font may be activated either globally for a user or for a specific logged-in session.
/// The scope determines whether activation is shared across devices or isolated to the current session.
/// </summary>
public enum FontActivationScope
{
    /// <summary>
    /// Activation is global for the user and remains active across all the user's logged-in sessions.
    ///
    /// When activated at the user level, the font is also registered at the operating system level
    /// so it can be used across all applications owned by the user (e.g., InDesign, Photoshop, Illustrator).
    /// </summary>
    User,

    /// <summary>
    /// Activation applies only to the current user session.
    ///
    /// This has the same visibility behavior as session-scoped activation: minor app and desktop.
    /// </summary>
    Session,

    /// <summary>
    /// None is last, with value 2, so it is not the default. An unset scope reads as User, the 0
    /// member.
    /// </summary>
    None,
    AllUsers,
    FullRefresh,
    Global,
    LatestOnly,
    Local,
    Machine,
    Persistent,
    Process,
    ProjectSpecific,
    Remote,
    Thread,
}
