namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// MAC is the zero value, so an unassigned Platform reads as MAC.
/// </summary>
public enum Platform
{
    MAC,
    WIN,
    LINUX
}
