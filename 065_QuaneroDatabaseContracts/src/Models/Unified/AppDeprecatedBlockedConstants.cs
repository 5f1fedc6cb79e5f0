/*
 * Constant id naming the one app-deprecated-blocked record.
 */
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.Models.Unified;

public static class AppDeprecatedBlockedConstants
{
    public const string SingletonId = "app_deprecated_blocked";
}
