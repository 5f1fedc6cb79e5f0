namespace Quanero.Database.Contracts.Enums;

/// <summary>
/// Identifies the origin / type of a font.
///
/// Used to determine:
/// - Font registration behavior
/// - Removal (deactivation) behavior
/// - Admin vs user permissions
/// - UI actions/logic around lock and protection states
///
/// Notes:
/// - <see cref="User"/> means a font added by the end user (local AppData font).
/// - <see cref="System"/> represents an OS-managed/global font.
/// - <see cref="Adobe"/> represents an Adobe font.
/// - <see cref="Vallania"/> represents a Vallania font.
/// </summary>
public enum FontProvider
{
    /// <summary>
    /// User is 0, so an unset provider reads as User rather than System. Keep this member first.
    /// </summary>
    User,
    
    /// <summary>
    /// Indicates that the font is managed/installed by the operating system.
    /// </summary>
    System,

    /// <summary>
    /// Indicates an Adobe-managed font.
    /// </summary>
    Adobe,

    /// <summary>
    /// Indicates a Vallania-managed font.
    /// </summary>
    Vallania,
    Browser,
    Cloud,
    Local,
    Quanero,
    Self,
    Unknown,
}
