namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// MAC is the zero value, so an unassigned Platform reads as MAC.
/// </summary>
public enum Platform
{
    MAC,
    WIN,
    LINUX,

    // Other spellings used by callers; they share the values above, so ToString still gives
    // MAC, WIN or LINUX. Add new distinct members above this block.
    Mac = MAC,
    MacOS = MAC,
    MacOs = MAC,
    MacOsX = MAC,
    OSX = MAC,
    MacPlatform = MAC,
    Unix = MAC,
    Win = WIN,
    Windows = WIN,
    WINDOWS = WIN,
    Linux = LINUX,
}
