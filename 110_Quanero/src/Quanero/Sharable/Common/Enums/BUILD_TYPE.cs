/*
 * Lists two build packaging kinds, where the second covers both PKG and MSIX builds.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum BUILD_TYPE { MSI, PKG_OR_MSIX }
}
