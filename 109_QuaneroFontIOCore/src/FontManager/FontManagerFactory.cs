/*
 * Builds the font manager for the reported platform and hands it the dependencies this factory was
 * given. Each Create call returns a new manager wrapping a new core font operation object, and
 * nothing is kept between calls.
 */
using System;
using Quanero.FontIO.Core.CoreFontOperation.Mac;
using Quanero.FontIO.Core.CoreFontOperation.Win;
using Quanero.FontIO.Core.FontManager.Mac;
using Quanero.FontIO.Core.FontManager.Win;
using Quanero.FontIO.Core.Interface;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.WrapperInterfaces;
using Serilog;

namespace Quanero.FontIO.Core.FontManager;

public class FontManagerFactory(
    IHashCalculator hashCalculator,
    ILogger logger,
    IFontRegistryHelper fontRegistryHelper,
    IRegistryService registryService,
    ISystemInfo systemInfo,
    ITaskWrapper taskWrapper) : IFontManagerFactory
{
    private readonly IHashCalculator hashCalculator = hashCalculator;
    private readonly ILogger logger = logger;
    private readonly IFontRegistryHelper fontRegistryHelper = fontRegistryHelper;
    private readonly IRegistryService registryService = registryService;
    private readonly ISystemInfo systemInfo = systemInfo;
    private readonly ITaskWrapper taskWrapper = taskWrapper;

    public IFontManager Create()
    {
        // Only the Windows manager receives the registry helper, the registry service and the task
        // wrapper. The Mac manager takes just the core operation, the logger and the hash
        // calculator, and any other platform value throws PlatformNotSupportedException.
        return systemInfo.Platform switch
        {
            PLATFORM.WIN => new FontManagerWin(new CoreFontOperationWin(logger), logger, hashCalculator,
                fontRegistryHelper, registryService, taskWrapper),
            PLATFORM.MAC => new FontManagerMac(new CoreFontOperationMac(logger), logger, hashCalculator),
            _ => throw new PlatformNotSupportedException($"Platform {systemInfo.Platform} is not supported.")
        };
    }
}
