/*
 * Names the ways an actor pool routes work; RoundRobin is the zero default.
 */
namespace Quanero.Shareable.Contracts.Enums;

public enum PoolStrategy
{
    RoundRobin,
    Random,
    SmallestMailbox
}
