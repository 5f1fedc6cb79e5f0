/*
 * How a font registration is performed; Registry is the zero default.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontRegistrationMethod
{
    Registry,
    Folder,
    Os,
    FileSystem,
    Locations,
    Manual,
    Unknown,
    WindowsFontManager,
}
