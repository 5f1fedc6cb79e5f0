using System.Collections.Generic;
using Quanero.FontIO.Core.CoreFontOperation.Mac;
using Quanero.FontIO.Core.Model;

namespace Quanero.FontIO.Core.Interface.CoreFontOperation.Mac
{
    /// <summary>
    /// Mac font operations. Each method hands the whole path list to the native library in one
    /// call. The scope comes from CTFontManagerScope. For register and unregister, the first list
    /// holds what the native layer reported as done. The second list holds error text or exception
    /// messages, not necessarily paths.
    /// </summary>
    public interface ICoreFontOperationMac
    {
        /// <summary>
        /// Register font paths in the scope based on the enable flag
        /// </summary>
        /// <param name="fontPaths">list of font file paths to register</param>
        /// <param name="scope"></param>
        /// <param name="enable">Flag to register or unregister fonts with respective to scope</param>
        /// <returns>Tuple containing the failure entries of the fonts that failed to register (each holds the font's path) and the errors of the call as a whole</returns>
        (IList<string> registerFailPaths, IList<string> officialRegisterErrorPaths) RegisterFontsByPathUrls(
                                                                                             IList<string> fontPaths, CTFontManagerScope scope, bool enable);

        /// <summary>
        /// Unregister font paths in the scope 
        /// </summary>
        /// <param name="fontPaths">list of font file paths to unregister</param>
        /// <param name="scope"></param>
        /// <returns>Tuple containing the failure entries of the fonts that failed to unregister (each holds the font's path) and the errors of the call as a whole</returns>
        (IList<string> unRegisterFailPaths, IList<string> officialUnRegisterErrorPaths) UnRegisterFontsByPathUrls(
                                                                                               IList<string> fontPaths, CTFontManagerScope scope);

        /// <summary>
        /// Get All fonts information from Mac font Manager 
        /// </summary>
        /// <returns>All registered System Fonts list</returns>
        GetAvailableFontsApiResult GetAllActiveFonts();

        /// <summary>
        /// Get font information of existing installed font paths.
        /// As the metadata info will have special characters which should be escaped as string
        /// </summary>
        /// <param name="existingInstalledFontsPath">All installed fonts path</param>
        /// <returns>All installed fonts metadata information</returns>
        InstalledFontsApiResult GetAllInstalledFontsInfo(IList<string> existingInstalledFontsPath);

        /// <summary>
        /// Get Activation status for given font paths
        /// </summary>
        /// <param name="fontPaths">List of font file paths the need activation status</param>
        /// <returns>Font activation status for given paths</returns>
        FontsActivationStatusApiResult GetFontsActivationStatusByFontPaths(IList<string> fontPaths);
    }
}
