/*
 * Tells MSI builds apart from PKG or MSIX ones; MSI is the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum BUILD_TYPE
    {
        MSI,
        PKG_OR_MSIX,
    }
}
