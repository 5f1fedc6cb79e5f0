/*
 * Where a font comes from. Local is zero, so an unset source equals Local, and Local and LocalFont
 * are distinct values.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontSource
{
    Local,
    Remote,
    Activated,
    ActivatedFromVault,
    Activation,
    Api,
    Collection,
    FileSystem,
    FontBoxApp,
    LocalFont,
    Manual,
    NotSpecified,
    QuaneroFont,
    Shareable,
    Unknown,
    User,
    Vallania,
    Web,
    WindowsCloudSync,
}
