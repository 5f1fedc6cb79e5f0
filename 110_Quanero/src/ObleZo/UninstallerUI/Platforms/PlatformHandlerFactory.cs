using ObleZo.UninstallerUI.Platforms;
using Quanero.Sharable;
using Serilog;
using System;

namespace ObleZo.UninstallerUI.Platforms;

/// <summary>
/// Factory class for creating platform-specific handler instances
/// </summary>
public class PlatformHandlerFactory
{
    private readonly Quanero.Sharable.Common.Interface.ISystemInfo _systemInfo;
    public PlatformHandlerFactory()
    {
        _systemInfo = new Quanero.Sharable.SystemInfo();
    }

    /// <summary>
    /// Creates a platform handler instance based on the current platform
    /// </summary>
    /// <returns>Platform handler instance</returns>
    public IPlatformHandler Create()
    {
        // Platform is read once per call; the handler type is fixed by it.
        Log.Information("Creating platform handler for platform: {Platform}", _systemInfo.Platform);

        // Only WIN and MAC are handled; any other platform value throws
        // PlatformNotSupportedException instead of returning null, so callers never receive a
        // missing handler.
        switch (_systemInfo.Platform)
        {
            case Quanero.Sharable.Common.Enums.PLATFORM.WIN:
                // Each call builds a new handler; no instance is cached or shared.
                return new WindowsPlatformHandler();
            case Quanero.Sharable.Common.Enums.PLATFORM.MAC:
                return new Platforms.MacPlatformHandler();
            default:
                Log.Error("Unsupported platform: {Platform}", _systemInfo.Platform);
                throw new PlatformNotSupportedException($"Platform {_systemInfo.Platform} is not supported");
        }
    }

}
