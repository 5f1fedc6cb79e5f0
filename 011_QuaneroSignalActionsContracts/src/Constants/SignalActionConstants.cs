/*
 * Holds a single header-name constant used for signalling profile changes.
 */
namespace Quanero.SignalActions.Contracts.Constants;

public static class SignalActionConstants
{
    public const string ProfileChangeHeaderName = "X-Chg-P";
}
