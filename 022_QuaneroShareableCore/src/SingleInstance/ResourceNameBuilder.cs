using System;
using System.Text.RegularExpressions;
using Quanero.Shareable.Contracts.SingleInstance;

namespace Quanero.Shareable.Core.SingleInstance;

internal static partial class ResourceNameBuilder
{
    /// <summary>
    /// Matches every character that is not a letter, digit or underscore.
    /// </summary>
    [GeneratedRegex(@"[^\w]")]
    private static partial Regex NonWordCharacterRegex();

    public static string Build(SingleInstanceOptions options)
    {
        // Akka Service names contains `/` as part of "akka.tcp://ServiceName@..." must be replaced
        // to prevent PathNotFoundException or invalid path characters.
        if (string.IsNullOrWhiteSpace(options.ServiceName))
            throw new ArgumentException(@"ServiceName is required", nameof(options));

        var serviceName = NonWordCharacterRegex().Replace(options.ServiceName, "");

        // If the Mode is provided, there might be the same services ran but in different modes
        // like child services. We need to allow multiple instances as long as they are not in the same mode.
        return !string.IsNullOrEmpty(options.Mode)
            ? $"{serviceName}_{options.Mode}_SingleInstance"
            : $"{serviceName}_SingleInstance";
    }
}
