namespace Quanero.PluginManagement.Contracts.Helpers;

/// <summary>
/// Provides logic for checking font expiry dates against the current UTC time.
/// </summary>
public static class FontExpiryHelper
{
    /// <summary>
    /// Gets a value indicating whether a font is expired based on its expiry date.
    /// </summary>
    /// <param name="expiryDate">
    /// The font's expiry date in UTC, or <see langword="null"/> if the font has no expiry.
    /// </param>
    /// <returns>
    /// <see langword="true"/> if the expiry date is set and has passed; otherwise, <see langword="false"/>.
    /// </returns>
    public static bool IsExpired(DateTime? expiryDate)
    {
        // Null never expires, and a date equal to now is not yet expired. The value is compared
        // without conversion, so it must be UTC.
        return expiryDate.HasValue && expiryDate.Value < DateTime.UtcNow;
    }
}
