/*
 * Lists three operating platforms, which ISystemInfo reports through its Platform property.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum PLATFORM { MAC, WIN, LINUX }
}
