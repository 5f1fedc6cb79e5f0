namespace Quanero.FontManager.Contracts.Interfaces;

using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Enums;

/// <summary>
/// Works on font files in a fonts folder only; registry or OS registration goes through the other
/// method interfaces.
/// </summary>
public interface IFontFolderRegistrationMethod
{
    /// <summary>
    /// Obtains the full path of the operating system's font storage folder.
    /// </summary>
    /// <remarks>The returned path may point to either the folder where fonts are stored for the current user  or the folder for all users, depending on the value of <paramref
    /// name="fontRegistrationFolder"/>. This method  does not verify font registration or font sharing settings.</remarks>
    string GetFontsFolderPath(FontRegistrationFolder fontRegistrationFolder);

    /// <summary>
    /// Installs fonts from the specified font requests, copying them to the target folder.
    /// </summary>
    /// <remarks>This method processes the provided font requests and returns a list of registration results,
    /// indicating the success or failure of each operation. The method doe not register the fonts. If an font request fails the process will stop and a fail result will be returned and the rest of the request will be ignored.</remarks>
    /// <param name="fontRequests">A collection of folder font registration requests.</param>
    /// <returns>A list of font registration results, one for each font file processed.</returns>
    List<FontRegistrationResult> Register(IEnumerable<FolderFontRegistrationRequest> fontRequests);

    /// <summary>
    /// The font file will simply be remove form the font-folder.
    /// </summary>
    /// <remarks>
    /// We try to remove the file and if it's still in use , we mark the deletion for the nexts system restart and pass the font to the uninstaller queue.
    /// <para>
    /// The system has to be restared to completely uninstall this font
    /// </para>
    /// </remarks>
    /// <param name="fontRequests">The requests describing the font files to remove.</param>
    /// <returns>A list of operation results, one for each processed request.</returns>
    List<FontOperationResult> Deregister(IEnumerable<FontOperationRequest> fontRequests);

    /// <summary>
    /// Attempts to deregister all fonts in a specified folder matching a given font path pattern.
    /// </summary>
    /// <param name="folder">Specifies the font registration scope (such as user or system) to determine where the font registration is
    /// applied.</param>
    /// <param name="fontPathPattern">A glob pattern that matches the full paths of font files to be deregistered.</param>
    /// <returns>A tuple containing null on success, or the encountered error and a list of font paths that could not be deregistered. The first item is null if all deregistrations succeed; otherwise, it is the exception encountered. The
    /// second item lists paths that could not be deregistered, if any.</returns>
    (Exception?, List<string>) DeregisterAll(FontRegistrationFolder folder, string fontPathPattern);
}
