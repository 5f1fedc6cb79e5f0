using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Sync.Actors;

/// <summary>
/// Checks a synced variation from the server before it is stored: a row needs the font MD5 it is
/// keyed by.
/// </summary>
public static class SyncedVariationExtensions
{
    public static ValidationResult Validate(this SyncedVariation variation)
    {
        if (string.IsNullOrWhiteSpace(variation.FontMd5))
        {
            return ValidationResult.Failure($"SyncedVariation {variation.FontId} (cursor {variation.CursorId}) has no FontMd5");
        }

        return ValidationResult.Success();
    }
}
