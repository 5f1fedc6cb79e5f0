/*
 * Gives two scopes, user or system, that are passed when single-instance management starts.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum InstanceScope { USER, SYSTEM }
}
