/*
 * Tells whether an instance is per user or system-wide; USER is the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum InstanceScope
    {
        USER,
        SYSTEM,
    }
}
