using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.FontIO;

namespace Quanero.FontIO.Core.Interface
{
    /// <summary>
    /// Platform-neutral entry point for font operations. ActivateFonts and DeactivateFonts return
    /// one response per input item. Deactivation does not unregister fonts directly. It removes
    /// license files and kills the service app, and the fonts are unregistered when that app ends.
    /// </summary>
    public interface IFontManager
    {
        /// <summary>
        /// Activate specific service[s] font file[s].
        /// 
        /// <code> Activation Steps </code>
        /// 1. <see cref="IFontFormatHelper"/> -> check if font file format exists and extracted it
        /// 2. Register the extracted fonts based on the platform 
        ///         * <see cref="CoreFontOperationWin"/> -> Register fonts to Windows font manager. 
        ///         * <see cref="CoreFontOperationMac"/> -> Register fonts to Macos font manager.
        /// 3. Add content and license files for entitlement verification
        /// 4. Launch service app with given arguments
        /// </summary>
        /// <param name="fontDetails">Font detail input contains font file path, installation path and license path</param>
        /// <returns>Activation response list for each input request</returns>
        IList<FontActivationResponseAsset> ActivateFonts(IList<FontOperationAsset> fontDetails);

        /// <summary>
        /// Deactivate specific service[s] font file[s]. 
        /// 1. Remove all license files
        /// 2. Kill service app -> fonts are unregistered on service app kill.
        /// </summary>
        /// <param name="fontDetails">Font detail input contains font file path, installation path and license path</param>
        /// <returns>Deactivation response list for each input request</returns>
        IList<FontActivationResponseAsset> DeactivateFonts(IList<FontOperationAsset> fontDetails);

        /// <summary>
        /// Collect all preview opentype feature fonts by excluding files with wrong extension, free vs fonts
        /// </summary>
        /// <returns>List of existing preview opentype feature fonts</returns>
        FetchInstalledFontsInfoResponse GetInstalledFonts(IList<ExistingFontsItem> existingFontPaths);

        /// <summary>
        /// Uninstall fonts
        /// Deactivate all the registered fonts.
        /// </summary>
        /// <returns>list of errors</returns>
        IList<string> UninstallAllObleZo();

        /// <summary>
        /// Get activation status of given font paths.
        /// </summary>
        /// <param name="fontPaths">List of font paths which needs activation status</param>
        /// <returns>Activation status of font paths</returns>
        FetchFontsActivationStatusResponse GetFontsActivationStatus(IList<string> fontPaths);
    }
}
