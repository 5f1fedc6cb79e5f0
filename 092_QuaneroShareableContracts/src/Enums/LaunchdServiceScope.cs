namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Chooses the launchctl domain that a service belongs to.
/// </summary>
public enum LaunchdServiceScope
{
    User,   // launchctl asuser <uid>
    System, // launchctl system (root only)
}
