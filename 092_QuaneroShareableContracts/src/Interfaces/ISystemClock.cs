/*
 * Exposes the current UTC time through a single property.
 */
using System;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface ISystemClock
{
    DateTime UtcNow { get; }
}
