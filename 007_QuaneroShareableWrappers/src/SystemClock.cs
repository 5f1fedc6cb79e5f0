/*
 * Returns the current UTC time, behind an interface so tests can substitute it.
 */
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

public class SystemClock : ISystemClock {
  public DateTime UtcNow => DateTime.UtcNow;
}
