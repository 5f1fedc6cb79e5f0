/*
 * Holds shared error text as const strings, which the compiler copies into each caller.
 */
namespace Quanero.Shareable.Contracts.Enums;

public static class ErrorMessages
{
    public const string AuthenticationFailed = "Authentication failed. User is not authenticated.";
}
