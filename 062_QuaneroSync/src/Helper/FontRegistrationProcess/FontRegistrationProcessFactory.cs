/*
 * Chooses and builds the font registration strategy for a given registration method. Create
 * returns a new process object on each call and hands it only the dependencies that strategy
 * needs, plus a logger created for its concrete type.
 */
using System;
using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sync.Helper.FontRegistrationProcess.FontFolder;
using Quanero.Sync.Helper.FontRegistrationProcess.FontIO;
using Quanero.Sync.Helper.FontRegistrationProcess.Registry;
using Quanero.Sync.Interface;

namespace Quanero.Sync.Helper.FontRegistrationProcess;

public class FontRegistrationProcessFactory(
    IRegistryService registryService,
    ILoggerFactory loggerFactory,
    IFontRegistryHelper fontRegistryHelper,
    IJsonParser jsonParser,
    ISyncSetting syncSetting,
    IFontActivationDeactivationHelper fontActivationDeactivationHelper)
    : IFontRegistrationProcessFactory
{
    private readonly IRegistryService registryService = registryService;
    private readonly IFontRegistryHelper fontRegistryHelper = fontRegistryHelper;
    private readonly IJsonParser jsonParser = jsonParser;
    private readonly ILoggerFactory loggerFactory = loggerFactory;
    private readonly ISyncSetting syncSetting = syncSetting;
    private readonly IFontActivationDeactivationHelper fontActivationDeactivationHelper = fontActivationDeactivationHelper;

    public IFontRegistrationProcess Create(FontRegistrationMethod method)
    {
        // Each call constructs a fresh instance, so the returned processes share nothing beyond
        // the injected services. Any value other than Registry, FontIO or FontFolder, such as a
        // cast integer with no enum member, falls to the discard arm and throws
        // PlatformNotSupportedException rather than returning null.
        return method switch
        {
            FontRegistrationMethod.Registry => new FontRegistrationProcessUsingRegistry(
                registryService, fontRegistryHelper, loggerFactory.CreateLogger<FontRegistrationProcessUsingRegistry>()),
            FontRegistrationMethod.FontIO => new FontRegistrationProcessUsingFontIO(
                jsonParser, loggerFactory.CreateLogger<FontRegistrationProcessUsingFontIO>()),
            FontRegistrationMethod.FontFolder => new FontRegistrationProcessUsingFontFolder(
                loggerFactory.CreateLogger<FontRegistrationProcessUsingFontFolder>(), fontActivationDeactivationHelper),
            _ => throw new PlatformNotSupportedException()
        };
    }
}
