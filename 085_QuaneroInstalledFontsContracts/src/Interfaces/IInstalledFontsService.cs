namespace Quanero.InstalledFonts.Contracts.Interfaces;

using Quanero.InstalledFonts.Contracts.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Lists the fonts installed on this machine; callers can pass a token to cancel the listing.
/// </summary>
public interface IInstalledFontsService
{
    /// <summary>
    /// Retrieves a list of all fonts installed on the local system.
    /// </summary>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>A list of installed font information.</returns>
    Task<IList<InstalledFontInfo>> GetInstalledFontsAsync(CancellationToken ct = default);
}
