/*
 * Case-insensitive substring check shared by both installer signature verifiers.
 */
namespace Quanero.ConnectUpdater.Services.SignatureVerification;

internal static class SignerNameMatcher
{
    public static bool ContainsRequiredName(string? text, string requiredName)
    {
        // A blank required name rejects everything rather than matching every signer.
        if (string.IsNullOrWhiteSpace(text) || string.IsNullOrWhiteSpace(requiredName))
        {
            return false;
        }

        return text.Contains(requiredName, StringComparison.OrdinalIgnoreCase);
    }
}
