/*
 * Builds the path helper for the running OS, choosing by the platform reported by system info and
 * passing build info into the chosen helper. Both public methods share one generic switch, because
 * each helper class implements both path interfaces. Every call creates a new helper instance.
 */
using Quanero.FontIO.Interface;
using Quanero.FontIO.PathHelper.Mac;
using Quanero.FontIO.PathHelper.Win;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using System;
using System.IO.Abstractions;

namespace Quanero.FontIO.PathHelper
{
    public class FontIOPathHelperFactory : IFontIOPathHelperFactory
    {
        private readonly ISystemInfo systemInfo;
        private readonly IBuildInfo buildInfo;

        public FontIOPathHelperFactory(ISystemInfo systemInfo, IBuildInfo buildInfo)
        {
            this.systemInfo = systemInfo;
            this.buildInfo = buildInfo;
        }
        public IFontIOPathHelper CreateFontIOPathHelperInstance()
        {
            return CreateInstance<IFontIOPathHelper>();
        }

        public IPathHelper CreateQuaneroPathHelperInstance()
        {
            return CreateInstance<IPathHelper>();
        }

        private T CreateInstance<T>() where T : class
        {
            switch (systemInfo.Platform)
            {
                case PLATFORM.WIN:
                    // The `as T` cast depends on both helper classes implementing
                    // IFontIOPathHelper and IPathHelper; for any interface a helper does not
                    // implement, this returns null instead of throwing.
                    return new FontIOWinPathHelper(buildInfo) as T;
                case PLATFORM.MAC:
                    return new FontIOMacPathHelper(buildInfo) as T;
            }

            // Any platform value other than WIN or MAC reaches this throw.
            throw new PlatformNotSupportedException();
        }
    }
}
