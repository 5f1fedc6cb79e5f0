/*
 * Picks a restart delay policy, EXPONENTIAL or IncrementalTimeDelay; EXPONENTIAL is the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum RestartStartegy
    {
        EXPONENTIAL,
        IncrementalTimeDelay
    }
}
