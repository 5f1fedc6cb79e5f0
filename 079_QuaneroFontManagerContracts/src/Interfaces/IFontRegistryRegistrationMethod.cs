namespace Quanero.FontManager.Contracts.Interfaces;

using System.Runtime.Versioning;
using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Enums;

/// <summary>
/// Declared Windows-only, so platform analyzers flag callers not guarded by an OS check.
/// </summary>
[SupportedOSPlatform("Windows")]
public interface IFontRegistryRegistrationMethod
{
    /// <summary>
    /// Registers fonts.
    /// </summary>
    /// <remarks>Registration operations are atomic per font: each font is either installed successfully or reported as a failure. However, because the overall results count must match the input filename count, callers must handle cases where some entries fail while others succeed.</remarks>    
    /// <param name="fontRequests">Collection of fonts registration request with detail on how to register each font</param>
    /// <returns>A list showing the success status for each font being registered</returns>
    List<FontRegistrationResult> Register(IEnumerable<RegistryFontRequest> fontRequests);

    /// <summary>
    /// Deregisters fonts.
    /// </summary>
    /// <param name="fontRequests">The font paths to the fonts</param>
    /// <returns>A list showing the result for each font being deregistered</returns>
    List<FontOperationResult> Deregister(IEnumerable<RegistryFontRequest> fontRequests);

    /// <summary>
    /// Attempts to remove all fonts in a specified registry scope whose paths match a given pattern. If an error occurs 
    /// while scanning the registry with the glob pattern, the exception is returned. All sucessfull or not deletion (except exception)
    /// is returned was well. If an deletion fails, the exception is not returned.
    /// </summary>
    /// <param name="registry">Specifies the scope of font deletion.</param>
    /// <param name="fontPathPattern">A glob pattern used to select multiple font keys for deletion.</param>
    /// <returns>A tuple containing the encountered exception if a global issue occurs and the list of font entries processed for deletion.</returns>
    (Exception?, List<string>) DeregisterAll(FontRegistryScope registry, string fontPathPattern);

    (FontRegistryScope, string) GetRegistryScope(string registryKey);
}
