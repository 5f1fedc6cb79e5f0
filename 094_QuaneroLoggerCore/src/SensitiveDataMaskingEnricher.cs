/*
 * Replaces the value of any event property whose name contains a sensitive fragment with
 * "[Redacted]". The match is a case-insensitive substring test, so "AccessToken" and "X-Api_Key"
 * are both masked.
 */
using Serilog.Core;
using Serilog.Events;

namespace Quanero.Logger.Core
{
    public class SensitiveDataMaskingEnricher : ILogEventEnricher
    {
        public const string MaskValue = "[Redacted]";

        private static readonly string[] _sensitiveNameFragments =
        {
            "authorization",
            "password",
            "secret",
            "token",
            "apikey",
            "api_key",
            "bearer",
            "credential"
        };

        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            // The keys are copied to a list first because AddOrUpdateProperty changes the
            // dictionary being iterated. Only top-level names are checked, and nested structured
            // values are left as they are.
            foreach (var propertyName in logEvent.Properties.Keys.ToList())
            {
                if (IsSensitivePropertyName(propertyName))
                {
                    logEvent.AddOrUpdateProperty(
                        new LogEventProperty(propertyName, new ScalarValue(MaskValue)));
                }
            }
        }

        internal static bool IsSensitivePropertyName(string propertyName)
        {
            return _sensitiveNameFragments.Any(fragment =>
                propertyName.Contains(fragment, StringComparison.OrdinalIgnoreCase));
        }
    }
}
