/*
 * Holds two GraphQL error-code strings as constants, inlined into callers at compile time.
 */
namespace Quanero.SignalActions.Contracts.Constants;

public static class GraphQLErrorCodes
{
    public const string Unauthenticated = "UNAUTHENTICATED";
    public const string Forbidden = "FORBIDDEN";
}
