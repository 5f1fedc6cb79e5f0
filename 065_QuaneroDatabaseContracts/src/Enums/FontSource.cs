namespace Quanero.Database.Contracts.Enums;

public enum FontSource
{
    /// <summary>
    /// Local is 0, so an unset source reads as Local.
    /// </summary>
    Local,
    Remote
}
