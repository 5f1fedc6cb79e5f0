using System;

namespace Quanero.Shareable.Contracts.Interfaces;

/// <summary>
/// Provides access to system-level event notifications that may be platform-specific.
/// </summary>
public interface ISystemEvents
{
    /// <summary>
    /// Raised when the set of installed fonts on the device changes.
    /// </summary>
    event EventHandler InstalledFontsChanged;
}
