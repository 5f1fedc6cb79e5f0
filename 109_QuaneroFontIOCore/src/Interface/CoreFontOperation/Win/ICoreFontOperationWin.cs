using System.Collections.Generic;
using Quanero.FontIO.Core.Model;

namespace Quanero.FontIO.Core.Interface.CoreFontOperation.Win
{
    /// <summary>
    /// Windows font operations work one path at a time and report only a bool. A batch caller has
    /// to loop over its paths and collect the failures itself. Registration changes are announced
    /// to other running applications only by calling SendFontChangeNotificationToSystem.
    /// </summary>
    public interface ICoreFontOperationWin
    {
        /// <summary>
        /// Register font at FontPath to system font manager
        /// </summary>
        /// <param name="fontPath">path to register font</param>
        /// <returns>true if registration is success</returns>
        bool RegisterFontByPath(string fontPath);

        /// <summary>
        /// Un register font at FontPath from  system font manager
        /// </summary>
        /// <param name="fontPath">path to un register font</param>
        /// <returns>true if un registration is success</returns>
        bool UnregisterFontByPath(string fontPath);

        /// <summary>
        /// Get all installed fonts information in a single string.
        /// That will have special characters -> `°` and `¤` to seperate all information
        /// Each font comes with added bunch of Metadata properties.
        /// Metadata font properties reference attached here
        /// https://learn.microsoft.com/en-us/windows/win32/wmisdk/filedatafile
        /// </summary>
        /// <param name="existingFonts">List of existing installed fonts from ExistingDat path</param>
        /// <returns>metadata information for all installed fonts</returns>
        InstalledFontsApiResult GetAllInstalledFontsInfo(IList<string> existingFonts);

        /// <summary>
        /// Send font changed broadcast to system to let the system know system font manager has registered a new font.
        /// Refer to this api
        /// windows reference https://learn.microsoft.com/en-us/windows/win32/process/about-broadcast-messages
        /// GitHub reference https://github.com/ekonbenefits/awesome-networked-google-fonts/blob/390b107a25bbf1bed7b312c59ce49061414eadc8/FontInstaller.cs#L327C25-L327C43
        /// </summary>
        /// <returns>true if sending notification is success</returns>
        bool SendFontChangeNotificationToSystem();
    }
}
