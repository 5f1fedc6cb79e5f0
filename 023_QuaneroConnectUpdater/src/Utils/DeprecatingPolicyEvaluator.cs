/*
 * Compares only the major numbers of the installed and server versions to produce a
 * DeprecatingPolicy. Minor and patch parts are ignored, and any version whose major part cannot be
 * parsed yields an all-false policy.
 */
using Quanero.ConnectUpdater.Models;

namespace Quanero.ConnectUpdater.Utils;

public static class DeprecatingPolicyEvaluator
{
    /// <summary>
    /// Determines deprecated/hard-deprecated policy from MAJOR version gap.
    /// Examples: 9.0.0 vs 10.0.0 => neither. 9.0.0 vs 11.0.0 => Deprecating. 9.0.0 vs 12.0.0 => Deprecated.
    /// </summary>
    public static DeprecatingPolicy Evaluate(string currentVersion, string serverVersion)
    {
        if (!TryGetMajor(currentVersion, out var currentMajor) ||
            !TryGetMajor(serverVersion, out var serverMajor))
        {
            return new DeprecatingPolicy(Deprecating: false, Deprecated: false, DeprecatedAndBlocked: false);
        }

        var gap = serverMajor - currentMajor;
        // A server on the same or an older major gets no flag; for example current 10.x against
        // server 9.x gives a gap of -1.
        if (gap <= 0)
        {
            return new DeprecatingPolicy(Deprecating: false, Deprecated: false, DeprecatedAndBlocked: false);
        }

        // A server exactly one major ahead is still treated as current.
        if (gap == 1)
        {
            return new DeprecatingPolicy(Deprecating: false, Deprecated: false, DeprecatedAndBlocked: false);
        }

        // Gap 2 gives Deprecating; gap 3 or more gives Deprecated. For example, 9.x vs 13.x is
        // Deprecated.
        return gap == 2
            ? new DeprecatingPolicy(Deprecating: true, Deprecated: false, DeprecatedAndBlocked: false)
            : new DeprecatingPolicy(Deprecating: false, Deprecated: true, DeprecatedAndBlocked: false);
    }

    private static bool TryGetMajor(string version, out int major)
    {
        major = 0;
        if (string.IsNullOrWhiteSpace(version))
        {
            return false;
        }

        var normalized = version.Trim();
        var dotIndex = normalized.IndexOf('.');
        // The major part is the text before the first dot, or the whole trimmed string: 10.2.3
        // gives 10, 10 gives 10, and v10.1 fails to parse.
        var majorPart = dotIndex < 0 ? normalized : normalized.Substring(0, dotIndex);
        return int.TryParse(majorPart, out major);
    }
}
