using System;
using Quanero.Shareable.Contracts;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Wrappers;
using Serilog;

namespace Quanero.UninstallerUI.Platforms
{
    /// <summary>
    /// Factory for creating platform-specific handlers.
    /// </summary>
    public class PlatformHandlerFactory
    {
        private readonly SystemInfo _systemInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformHandlerFactory"/> class.
        /// </summary>
        public PlatformHandlerFactory()
        {
            // The platform is read once here, and each Create call switches on this same value.
            _systemInfo = new SystemInfo();
        }

        /// <summary>
        /// Factory methods for creating platform handler instances
        /// </summary>
        /// <returns>
        /// A platform-specific handler.
        /// </returns>
        /// <exception cref="PlatformNotSupportedException">Thrown for Linux and any other unsupported platform</exception>
        public IPlatformHandler Create()
        {
            Log.Information("Creating platform handler for platform: {Platform}", _systemInfo.Platform);
            
            // Linux and any other value throw PlatformNotSupportedException, so a caller that does
            // not handle it gets no handler at all.
            switch (_systemInfo.Platform)
            {
                case Platform.Windows:
                    return new WindowsPlatformHandler();
                case Platform.MacOS:
                    return new MacPlatformHandler();
                case Platform.Linux:
                    Log.Error("Linux platform is not supported");
                    throw new PlatformNotSupportedException("Linux platform is not supported");
                default:
                    Log.Error("Unsupported platform: {Platform}", _systemInfo.Platform);
                    throw new PlatformNotSupportedException($"Platform {_systemInfo.Platform} is not supported");
            }
        }
    }
}
