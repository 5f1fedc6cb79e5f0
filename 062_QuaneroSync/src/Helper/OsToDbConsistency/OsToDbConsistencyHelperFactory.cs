/*
 * Builds the platform-specific OS-to-DB consistency helper from systemInfo.Platform. A Windows
 * helper gets the registry helper, the registry service, the JSON parser and its own typed logger.
 * A Mac helper gets only the parser and a logger. Every Create call returns a new instance. Any
 * other platform value throws NotImplementedException, so callers on unsupported platforms must
 * expect that exception rather than a null.
 */
using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sync.Interface;

namespace Quanero.Sync.Helper.OsToDbConsistency
{
    public class OsToDbConsistencyHelperFactory: IOsToDbConsistencyHelperFactory
    {
        private readonly ISystemInfo systemInfo;
        private readonly IJsonParser jsonParser;
        private readonly IFontRegistryHelper fontRegistryHelper;
        private readonly IRegistryService registryService;
        private readonly ILoggerFactory loggerFactory;

        public OsToDbConsistencyHelperFactory(ISystemInfo systemInfo, IJsonParser jsonParser, IFontRegistryHelper fontRegistryHelper, IRegistryService registryService, ILoggerFactory loggerFactory)
        {
            this.systemInfo = systemInfo;
            this.jsonParser = jsonParser;
            this.fontRegistryHelper = fontRegistryHelper;
            this.registryService = registryService;
            this.loggerFactory = loggerFactory;
        }

        public IOsToDbConsistencyHelper Create()
        {
            switch (this.systemInfo.Platform)
            {
                case PLATFORM.WIN:
                    return new OsToDbConsistencyHelperWin(this.fontRegistryHelper, this.registryService, this.jsonParser ,this.loggerFactory.CreateLogger<OsToDbConsistencyHelperWin>());

                case PLATFORM.MAC:
                    return new OsToDbConsistencyHelperMac(this.jsonParser, this.loggerFactory.CreateLogger<OsToDbConsistencyHelperMac>());

                default:
                    throw new NotImplementedException($"Platform {this.systemInfo.Platform} is not supported");
            }
        }
    }
}
