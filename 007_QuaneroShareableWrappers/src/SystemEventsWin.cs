/*
 * Forwards subscriptions to the static SystemEvents.InstalledFontsChanged, so a handler stays
 * attached until it is explicitly removed.
 */
using System.Runtime.Versioning;

using Microsoft.Win32;

using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

[SupportedOSPlatform("windows")]
public sealed class SystemEventsWin : ISystemEvents {
  public event EventHandler? InstalledFontsChanged {
    add {
      SystemEvents.InstalledFontsChanged += value;
    }
    remove {
      SystemEvents.InstalledFontsChanged -= value;
    }
  }
}
