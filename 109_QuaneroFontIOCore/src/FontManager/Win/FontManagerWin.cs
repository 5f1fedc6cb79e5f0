/*
 * Registers, unregisters and lists fonts on Windows through a core font operation object, and
 * reports a result for each font. Activation and deactivation run one action per font and then
 * send a single font change notification. Installed-font queries either pass the core operation's
 * JSON output to InstalledFontsHelper or filter it by the requested paths. Uninstalling every font
 * with the Source value first deletes the matching registry values, waits for the font cache and
 * checks that they are gone, and only then unregisters each listed font path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using Akka.Util.Internal;
using Quanero.FontIO.Core.CoreFontOperation.Win;
using Quanero.FontIO.Core.Helper;
using Quanero.FontIO.Core.Interface;
using Quanero.FontIO.Core.Interface.CoreFontOperation.Win;
using Quanero.FontIO.Core.Model;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.FontIO;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.WrapperInterfaces;
using Newtonsoft.Json;
using Serilog;

namespace Quanero.FontIO.Core.FontManager.Win;

public class FontManagerWin : IFontManager
{
    /// <summary>
    /// GetAllActiveObleZo compares each listed font's Source against this value to pick the fonts
    /// that UninstallAllObleZo unregisters.
    /// </summary>
    private const string Source = "ObleZo";
    private readonly ICoreFontOperationWin coreFontOperationWin;
    private readonly ILogger logger;
    private readonly IHashCalculator hashCalculator;
    private readonly IFontRegistryHelper fontRegistryHelper;
    private readonly IRegistryService registryService;
    private readonly ITaskWrapper taskWrapper;

    public FontManagerWin(ICoreFontOperationWin coreFontOperationWin, ILogger logger, IHashCalculator calculator,
        IFontRegistryHelper fontRegistryHelper, IRegistryService registryService, ITaskWrapper taskWrapper)
    {
        this.logger = logger;
        this.coreFontOperationWin = coreFontOperationWin;
        hashCalculator = calculator;
        this.fontRegistryHelper = fontRegistryHelper;
        this.registryService = registryService;
        this.taskWrapper = taskWrapper;
    }

    /// <summary>
    /// Calls UnregisterFontByPath repeatedly until it returns false, so a path registered more than
    /// once is removed each time. The result is true if at least one call succeeded, and false when
    /// the first call already fails.
    /// </summary>
    private bool FontUnregisterOperationByPath(string fontPath)
    {
        var operationCompleted = false;
        while (coreFontOperationWin.UnregisterFontByPath(fontPath))
        {
            operationCompleted = true;
        }

        return operationCompleted;
    }

    /// <summary>
    /// Applies the action to each font in order and records its outcome with an empty message, the
    /// given action name and the font's context. The change notification is sent once after the
    /// loop, even for an empty list, and a failed notification is only logged and leaves the
    /// per-font results unchanged.
    /// </summary>
    private IList<FontActivationResponseAsset> HandleFontOperationByType(
        Func<FontOperationAsset, bool> fontOperationAction, IList<FontOperationAsset> fontDetails,
        SyncActionName syncActionName)
    {
        IList<FontActivationResponseAsset> fontActivationResponseAssetList =
            new List<FontActivationResponseAsset>();
        foreach (var font in fontDetails)
        {
            var operationCompleted = fontOperationAction(font);
            fontActivationResponseAssetList.Add(new FontActivationResponseAsset(font.FontId,
                font.FontPath,
                operationCompleted, string.Empty, syncActionName, font.Context));
        }

        if (coreFontOperationWin.SendFontChangeNotificationToSystem())
        {
            logger.Information("[FontManagerWin:HandleFontOperationByType] Successfully sent font change notification.");
        }
        else
        {
            logger.Error("[FontManagerWin:HandleFontOperationByType] Failed to send font change notification.");
        }

        return fontActivationResponseAssetList;
    }

    /// <summary>
    /// Lists every installed font by passing an empty path list, then keeps the distinct paths
    /// whose Source equals the Source value. A reported error or any exception is logged and
    /// rethrown to the caller, and a null or empty deserialized list gives an empty result.
    /// </summary>
    private IList<string> GetAllActiveObleZo()
    {
        try
        {
            var result = coreFontOperationWin.GetAllInstalledFontsInfo(new List<string>());
            if (result.Error != null)
            {
                logger.Error(result.Error,
                    "[FontManagerWin:GetAllActiveObleZo] Exception while getting All installed fonts ");
                throw result.Error;
            }

            var fonts = JsonConvert.DeserializeObject<List<LocalFontMetadata>>(result.InstalledFonts);

            logger.Information($"[FontManagerWin:GetAllActiveObleZo] Total fonts installed = {fonts?.Count}");

            if (fonts != null && fonts.Any())
            {
                fonts.ForEach(font =>
                    logger.Information("[FontManagerWin:GetAllActiveObleZo] FontPath = " + font.Path +
                                       ", source = " + font.Source));

                var filteredFonts = fonts.Where(x => x.Source == Source)
                    .Select(x => x.Path).Distinct().ToList();
                return filteredFonts;
            }
        }
        catch (Exception ex)
        {
            logger.Error(ex, "[FontManagerWin:GetAllActiveObleZo] Exception while getting All installed fonts");
            throw;
        }

        return new List<string>();
    }

    /// <summary>
    /// The count itself is clamped to between 2000 and 10000 milliseconds: 5 removed fonts give
    /// 2000 ms, 3500 give 3500 ms and 20000 give 10000 ms.
    /// </summary>
    private static TimeSpan GetTimeToWaitForFontCacheToRefresh(int fontCountRemoved)
    {
        var delayMs = Math.Clamp(fontCountRemoved, 2000, 10000);
        return TimeSpan.FromMilliseconds(delayMs);
    }

    /// <summary>
    /// Returns true when no value name has the prefix. If there are names with the prefix, it also
    /// returns true only after they are deleted, the notification is sent and the wait ends. A
    /// failed notification or any exception is logged and gives false. The registry key is disposed
    /// when the try block ends.
    /// </summary>
    private bool RemoveAllObleZoFromRegistry()
    {
        try
        {
            using var fontRegistryKey = fontRegistryHelper.GetRegistryKeyToBeModified();
            var valueNames = registryService.GetValueNamesByKey(fontRegistryKey);
            var filteredValueNames = valueNames.Where(x => x.StartsWith(".oblezo-")).ToList();
            if (!filteredValueNames.Any())
            {
                logger.Information("[FontManagerWin:RemoveAllObleZoFromRegistry] No Vallania fonts found in registry");
                return true;
            }

            registryService.DeleteKeyValue(fontRegistryKey, filteredValueNames);

            // Allow font registry to update cache for 2000 to 10000 ms depending on the number of fonts removed
            if (!coreFontOperationWin.SendFontChangeNotificationToSystem())
            {
                throw new InvalidOperationException("Failed to send font change notification to system");
            }

            // This wait blocks the calling thread, and it runs only after the notification was
            // sent successfully.
            taskWrapper.Delay(GetTimeToWaitForFontCacheToRefresh(filteredValueNames.Count), CancellationToken.None).Wait();

            // Reading the deleted names back after the wait confirms the deletion: any name that
            // still reads a non-null value makes the method report failure.
            var valueData = registryService.GetKeyValue(fontRegistryKey, filteredValueNames);
            return !valueData.Any(x => x.Value != null);
        }
        catch (Exception ex)
        {
            logger.Error(ex, "[FontManagerWin:RemoveAllObleZoFromRegistry] Exception while removing all Vallania fonts from registry");
            return false;
        }
    }

    /// <summary>
    /// Registers each path with one RegisterFontByPath call, and each response carries that call's
    /// result, tagged as Install.
    /// </summary>
    public IList<FontActivationResponseAsset> ActivateFonts(IList<FontOperationAsset> fontDetails)
    {
        Func<FontOperationAsset, bool> activationAction = font => 
            coreFontOperationWin.RegisterFontByPath(font.FontPath);
        return HandleFontOperationByType(activationAction, fontDetails, SyncActionName.Install);
    }

    /// <summary>
    /// Runs the repeated unregister loop for each path, so a font counts as deactivated if any of
    /// its unregistrations succeeded. Responses are tagged UnInstall.
    /// </summary>
    public IList<FontActivationResponseAsset> DeactivateFonts(IList<FontOperationAsset> fontDetails)
    {
        Func<FontOperationAsset, bool> deactivationAction = font =>
            FontUnregisterOperationByPath(font.FontPath);
        return HandleFontOperationByType(deactivationAction, fontDetails, SyncActionName.UnInstall);
    }

    /// <summary>
    /// Passes the stored paths, or an empty list when existingFonts is null, to the core listing
    /// call. InstalledFontsHelper then works out the changed and deleted fonts, comparing against
    /// each listed font's raw Path. Any exception is logged and yields an empty response instead of
    /// propagating.
    /// </summary>
    public FetchInstalledFontsInfoResponse GetInstalledFonts(IList<ExistingFontsItem> existingFonts)
    {
        InstalledFontsApiResult installedFontDetails;
        Func<LocalFontMetadata, string> GetFontPath = (LocalFontMetadata font) => font.Path;
        try
        {
            installedFontDetails = coreFontOperationWin.GetAllInstalledFontsInfo(
                existingFonts?.Select(x => x.FontPath).ToList() ?? new List<string>()
            );

            return InstalledFontsHelper.ParseInstalledFontsApiResult(installedFontDetails, existingFonts, hashCalculator, GetFontPath);
        }
        catch (Exception e)
        {
            logger.Error(e, "[FontManagerWin:GetInstalledFonts] Exception while parsing installed fonts data");
            return new FetchInstalledFontsInfoResponse(ImmutableList<string>.Empty,
                ImmutableList<FetchInstalledFontsResponseItem>.Empty, isEmptyFonts: false);
        }
    }

    public FetchFontsActivationStatusResponse GetFontsActivationStatus(IList<string> fontPaths)
    {
        // The installed fonts are listed for the given paths; entries for those paths carry their
        // state, and requested paths without an entry are reported as missing.
        try
        {
            var result = coreFontOperationWin.GetAllInstalledFontsInfo(fontPaths);
            // An error result or empty output is treated as no fonts, so every requested path then
            // goes to the missing list.
            var fonts = string.IsNullOrEmpty(result.InstalledFonts) || result.Error != null
                ? new List<LocalFontMetadata>()
                : JsonConvert.DeserializeObject<List<LocalFontMetadata>>(result.InstalledFonts) ?? new List<LocalFontMetadata>();
            // Matching is an exact string comparison against the requested paths, while the mapped
            // items carry the Uri LocalPath. For example, requesting A and B when only A is listed
            // gives one item for A and reports B as missing.
            var requestedFonts = fonts.Where(font => font != null && fontPaths.Contains(font.Path)).ToList();
            return new FetchFontsActivationStatusResponse(
                requestedFonts.Select(font => InstalledFontsHelper.MapMetadataInfo(font, hashCalculator)).ToList(),
                fontPaths.Except(requestedFonts.Select(font => font.Path)).ToList());
        }
        catch (Exception e)
        {
            logger.Error(e, "[FontManagerWin:GetFontsActivationStatus] Exception while getting fonts activation status");
            // Any exception is logged and yields two empty lists, the same shape as the answer to
            // an empty request.
            return new FetchFontsActivationStatusResponse(ImmutableList<FetchInstalledFontsResponseItem>.Empty, ImmutableList<string>.Empty);
        }
    }

    /// <summary>
    /// The registry removal must succeed first, or InvalidOperationException is thrown before any
    /// font is unregistered. Exceptions from listing the active fonts reach the caller. The
    /// returned list holds only the paths whose unregistration failed, so an empty list means every
    /// listed font was removed.
    /// </summary>
    public IList<string> UninstallAllObleZo()
    {
        var result = RemoveAllObleZoFromRegistry();
        if (!result)
        {
            throw new InvalidOperationException("Failed to remove all Vallania fonts from registry while uninstalling all fonts");
        }

        var activeFonts = GetAllActiveObleZo();
        var fullErrorList = new List<string>();
        logger.Information("[FontManagerWin:UninstallAllObleZo] UnRegistering all installed fonts. Count={Count}", activeFonts.Count);
        activeFonts.ForEach(fontPath =>
        {
            logger.Information("[FontManagerWin:UninstallAllObleZo] UnRegistering installed font. FontPath={FontPath}", fontPath);
            if (!FontUnregisterOperationByPath(fontPath))
            {
                fullErrorList.Add(fontPath);
                logger.Error("[FontManagerWin:UninstallAllObleZo] Exception while UnRegistering installed font. FontPath= {FontPath}", fontPath);
            }
        });
        return fullErrorList;
    }
}
