/*
 * Picks the process helper that matches the platform reported by the injected system info and
 * returns a new instance on each Create call. Any platform other than MAC or WIN throws
 * PlatformNotSupportedException.
 */
using System;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Concrete;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete;

public class QuaneroProcessHelperFactory {
    private readonly ISystemInfo systemInfo;

    public QuaneroProcessHelperFactory(ISystemInfo systemInfo) {
        this.systemInfo = systemInfo;
    }

    public IQuaneroProcessHelper Create() {
        return systemInfo.Platform switch {
            PLATFORM.MAC => new QuaneroProcessHelperMac(),
            PLATFORM.WIN => new QuaneroProcessHelperWin(),
            _ => throw new PlatformNotSupportedException()
        };
    }
}
