/*
 * Repository contract that returns the number of activated fonts and supports cancellation.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.Interfaces;

public interface IFontActivationRepository
{
    Task<int> GetActivatedFontsNumber(CancellationToken ct);
}
