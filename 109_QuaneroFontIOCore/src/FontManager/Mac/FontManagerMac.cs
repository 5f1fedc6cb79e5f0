/*
 * Registers and unregisters font files through the Mac core font operations in the persistent
 * scope and turns the native results into per-font response assets. Activation and deactivation
 * pass all requested paths in one call, then match each asset to a failure message by path.
 * Uninstalling all ObleZo fonts first fetches every active font, keeps those under the ObleZo
 * folder, and unregisters them in batches. Installed-font and activation-status queries go through
 * the same core operations, convert font URLs to local paths, and fall back to empty responses on
 * errors.
 */
using Akka.Util.Internal;
using Quanero.FontIO.Core.Helper;
using Quanero.FontIO.Core.Interface;
using Quanero.FontIO.Core.Interface.CoreFontOperation.Mac;
using Quanero.FontIO.Core.Model;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.FontIO;
using Quanero.Sharable.Common.Interface;
using Newtonsoft.Json;
using Serilog;
using System.Collections.Immutable;

namespace Quanero.FontIO.Core.FontManager.Mac
{
    /// <summary>
    /// Mac font manager that registers and unregisters synced fonts in the persistent scope and
    /// reports per-font results. Only fonts whose path contains the ObleZo folder are
    /// treated as synced fonts.
    /// </summary>
    public class FontManagerMac : IFontManager
    {
        /// <summary>
        /// Matched as plain text anywhere in the part of the URL before the separator, so any path
        /// containing this folder counts as an ObleZo font.
        /// </summary>
        private const string OBLEZO_PATH = "/Application Support/ObleZo";
        /// <summary>
        /// Active-font entries may carry a suffix starting with this text after the file URL; only
        /// the text before it is kept.
        /// </summary>
        private const string FONT_PATH_SEPARATOR = "#postscript-";
        /// <summary>
        /// Maximum number of paths sent to the native unregister call at once.
        /// </summary>
        private const int UnRegister_Batch_Size = 50;

        private readonly ICoreFontOperationMac coreFontOperationMac;
        private readonly ILogger logger;
        private readonly IHashCalculator hashCalculator;

        public FontManagerMac(ICoreFontOperationMac coreFontOperation, ILogger logger, IHashCalculator hashCalculator)
        {
            this.logger = logger;
            this.coreFontOperationMac = coreFontOperation;
            this.hashCalculator = hashCalculator;
        }

        /// <summary>
        /// Filters and retrieves the file path from a given font path if it belongs to a Vallania font.
        /// </summary>
        /// <param name="fontPath">The font path to process.</param>
        /// <returns>The local file path if the path belongs to a Vallania font, otherwise an empty string.</returns>
        private string FilterAndGetPathForObleZo(string fontPath)
        {
            // When the separator is absent, Split returns the whole string as element zero.
            string path = fontPath.Split(FONT_PATH_SEPARATOR)[0];
            if (path.Contains(OBLEZO_PATH))
            {
                // Uri throws when the text is not an absolute URI, and that exception leaves this
                // method. LocalPath gives the unescaped file system path of a file URL.
                Uri fileURI = new Uri(path);
                return fileURI.LocalPath;
            }

            return string.Empty;
        }

        private IEnumerable<string> GetAllActiveObleZo()
        {
            GetAvailableFontsApiResult fontsApiResult = coreFontOperationMac.GetAllActiveFonts();
            if (fontsApiResult.Error != null)
            {
                logger.Error(fontsApiResult.Error, "[FontManagerMac:GetAllActiveObleZo] error while getting all active fonts");
                throw fontsApiResult.Error;
            }

            // Non-Vallania entries come back as empty strings and are dropped; Distinct stops a
            // multi-face file from being unregistered more than once.
            return fontsApiResult.InstalledFonts.Select(FilterAndGetPathForObleZo).Where(x => !string.IsNullOrEmpty(x)).Distinct();
        }

        /// <summary>
        /// Returns the failure messages collected from the batches; an empty list means every batch
        /// reported no failures.
        /// </summary>
        public IList<string> UninstallAllObleZo()
        {
            IEnumerable<string> installedFontPaths = GetAllActiveObleZo();
            List<string> errors = new List<string>();
            // With 120 paths, the loop sends batches of 50, 50 and 20, then stops once Skip leaves
            // nothing.
            while (installedFontPaths.Any())
            {
                // The sequence is lazy, so the filtering and Distinct run again on each pass, but
                // the native active-font query ran only once, inside GetAllActiveObleZo.
                IEnumerable<string> batchData = installedFontPaths.Take(UnRegister_Batch_Size);
                (IList<string>? unRegisterFails, IList<string>? unRegisterFailInPersistenceScope) = coreFontOperationMac.UnRegisterFontsByPathUrls(batchData.ToArray(), CoreFontOperation.Mac.CTFontManagerScope.Persistent);

                // Either failure list may be null; a null list is treated as empty.
                if ((unRegisterFails != null && unRegisterFails.Any()) || (unRegisterFailInPersistenceScope != null && unRegisterFailInPersistenceScope.Any()))
                {
                    errors.AddRange(unRegisterFails ?? new List<string>());
                    errors.AddRange(unRegisterFailInPersistenceScope ?? new List<string>());
                    errors.ForEach(error =>
                    {
                          logger.Error("[FontManagerMac:UninstallAllObleZo] Exception while UnRegistering installed fonts, " + error);
                    });
                }
                // Advances past the batch just sent by chaining another Skip onto the same lazy
                // sequence.
                installedFontPaths = installedFontPaths.Skip(UnRegister_Batch_Size);
            }

            return errors;
        }

        /// <summary>
        /// Registers all asset paths in one native call, with true as the extra argument, and
        /// returns one response per asset in input order.
        /// </summary>
        public IList<FontActivationResponseAsset> ActivateFonts(IList<FontOperationAsset> fontDetails)
        {
            (IList<string>? registerFails, IList<string>? registerFailInPersistenceScope) = coreFontOperationMac.RegisterFontsByPathUrls(fontDetails.Select(x => x.FontPath).ToArray(), CoreFontOperation.Mac.CTFontManagerScope.Persistent, true);
            // Failures in the persistent scope are logged once here, before per-asset results are
            // built.
            registerFailInPersistenceScope.ForEach(error =>
            {
                logger.Error("[FontManagerMac:ActivateFonts] Errors while Registering installed fonts, " + error);
            });

            IList<FontActivationResponseAsset> responseAssets = new List<FontActivationResponseAsset>();
            foreach (var asset in fontDetails)
            {
                var isSuccess = false;
                // When there are no persistent-scope failures, an asset gets the first register
                // failure whose text contains its path, ignoring case, or an empty string.
                // Otherwise every asset is marked failed with all persistent-scope failures joined
                // by commas. For example, failures "e1" and "e2" give each asset the error
                // "e1,e2".
                var error = !registerFailInPersistenceScope.Any()
                    ? registerFails.Where(x => x.Contains(asset.FontPath, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault() ?? string.Empty
                    : registerFailInPersistenceScope.Join(",");
                if (string.IsNullOrEmpty(error))
                {
                    isSuccess = true;
                    error = string.Empty;
                }

                responseAssets.Add(new(asset.FontId, asset.FontPath, isSuccess, error, SyncActionName.Activate, asset.Context));
            }

            return responseAssets;
        }

        /// <summary>
        /// Mirrors ActivateFonts for unregistering: one native call for all paths, then one
        /// Deactivate response per asset in input order.
        /// </summary>
        public IList<FontActivationResponseAsset> DeactivateFonts(IList<FontOperationAsset> fontDetails)
        {
            (IList<string>? unRegisterFails, IList<string>? unRegisterFailInPersistenceScope) = coreFontOperationMac.UnRegisterFontsByPathUrls(fontDetails.Select(x => x.FontPath).ToArray(), CoreFontOperation.Mac.CTFontManagerScope.Persistent);
            IList<FontActivationResponseAsset> responseAssets = new List<FontActivationResponseAsset>();

            unRegisterFailInPersistenceScope.ForEach(error =>
            {
                logger.Error("[FontManagerMac:DeactivateFonts] Errors while de-register installed fonts, " + error);
            });

            foreach (var asset in fontDetails)
            {
                var isSuccess = false;
                // Uses the same rule as activation: a per-asset match in the unregister failures,
                // unless any persistent-scope failure marks every asset failed.
                var error = !unRegisterFailInPersistenceScope.Any()
                    ? unRegisterFails.Where(x => x.Contains(asset.FontPath, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault() ?? string.Empty
                    : unRegisterFailInPersistenceScope.Join(",");
                if (string.IsNullOrEmpty(error))
                {
                    isSuccess = true;
                    error = string.Empty;
                }

                responseAssets.Add(new(asset.FontId, asset.FontPath, isSuccess, error, SyncActionName.Deactivate, asset.Context));
            }

            return responseAssets;
        }

        /// <summary>
        /// A null existingFonts list is sent to the native call as an empty path list.
        /// </summary>
        public FetchInstalledFontsInfoResponse GetInstalledFonts(IList<ExistingFontsItem> existingFonts)
        {
            FetchInstalledFontsInfoResponse result;
            try
            {
                InstalledFontsApiResult fontsInfo = coreFontOperationMac.GetAllInstalledFontsInfo(existingFonts?.Select(x => x.FontPath).ToList() ?? new List<string>());
                // Native metadata reports font locations as URLs; this converts each to a local
                // path so the helper can compare it with the existing paths.
                Func<Model.LocalFontMetadata, string> pathParser = font => new Uri(font.Path).LocalPath;
                result = InstalledFontsHelper.ParseInstalledFontsApiResult(fontsInfo, existingFonts, hashCalculator, pathParser);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[FontManagerMac:GetInstalledFonts] Exception while parsing installed fonts data");
                // Any exception from the native call, URL parsing or result parsing gives an empty
                // response with false as its last argument.
                result = new FetchInstalledFontsInfoResponse(ImmutableList<string>.Empty, ImmutableList<FetchInstalledFontsResponseItem>.Empty, false);
            }
            return result;
        }

        public FetchFontsActivationStatusResponse GetFontsActivationStatus(IList<string> fontPaths)
        {
            var fontsStatus = coreFontOperationMac.GetFontsActivationStatusByFontPaths(fontPaths);
            FetchFontsActivationStatusResponse result;
            // An empty status string and a reported error are handled alike: the error is logged
            // and an empty response is returned.
            if (string.IsNullOrEmpty(fontsStatus.FontsStatusInfo) || fontsStatus.Error is not null)
            {
                logger.Error(fontsStatus.Error, "[FontManagerMac:GetFontsActivationStatus] Exception while getting fonts activation status");
                result = new FetchFontsActivationStatusResponse(ImmutableList<FetchInstalledFontsResponseItem>.Empty, ImmutableList<string>.Empty);
            }
            else
            {
                try
                {
                    // The status string is JSON for a list of font metadata entries.
                    IList<Model.LocalFontMetadata> fontsStatusInfo = JsonConvert.DeserializeObject<List<Model.LocalFontMetadata>>(fontsStatus.FontsStatusInfo);
                    // A JSON null or an empty list gives an empty response, so no path is reported
                    // as missing a status.
                    if (fontsStatusInfo == null || (fontsStatusInfo != null && !fontsStatusInfo.Any()))
                    {
                        return new FetchFontsActivationStatusResponse(ImmutableList<FetchInstalledFontsResponseItem>.Empty, ImmutableList<string>.Empty);
                    }

                    // Each metadata entry is mapped to a response item using the hash calculator.
                    IList<FetchInstalledFontsResponseItem> parsedFontsStatusInfo = fontsStatusInfo.Select(x => x.MapMetadataInfo(hashCalculator)).ToList();
                    // Requested paths with no returned entry at the same local path are reported
                    // as missing. For example, requesting a, b and c with entries for a and c
                    // reports b. Except also drops duplicate requested paths.
                    IList<string> filesWithMissingStatus = fontPaths.Except(fontsStatusInfo.Select(font => new Uri(font.Path).LocalPath)).ToList();
                    result = new FetchFontsActivationStatusResponse(parsedFontsStatusInfo, filesWithMissingStatus);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "[FontManagerMac:GetFontsActivationStatus] Exception while parsing fonts activation status");
                    result = new FetchFontsActivationStatusResponse(ImmutableList<FetchInstalledFontsResponseItem>.Empty, ImmutableList<string>.Empty);
                }
            }
            return result;
        }
    }
}
