using System;
using System.Collections.Generic;

namespace Quanero.Database.Contracts.Helpers
{
    public static class ActivationContextHelper
    {
        public const string ReasonKey = "Reason";
        public const string DownloadErrorCodeKey = "DownloadErrorCode";
        public const string DownloadErrorMessageKey = "DownloadErrorMessage";

        /// <summary>
        /// Well-known reason values used in activation context dictionaries.
        /// </summary>
        public static class Reasons
        {
            /// <summary>
            /// User has been offline for extended period - activations cleaned up for performance.
            /// </summary>
            public const string ExtendedOfflinePeriod = nameof(ExtendedOfflinePeriod);

            /// <summary>
            /// Activation deactivated due to performance budget constraints.
            /// </summary>
            public const string PerformanceBudget = nameof(PerformanceBudget);

            /// <summary>
            /// Activation removed during conflict resolution process.
            /// </summary>
            public const string ConflictResolution = nameof(ConflictResolution);

            /// <summary>
            /// Temporary font activation created to restore previous state.
            /// </summary>
            public const string TempFontRestore = nameof(TempFontRestore);

            /// <summary>
            /// Cleanup operation triggered deactivation.
            /// </summary>
            public const string Cleanup = nameof(Cleanup);

            /// <summary>
            /// Server sync operation deactivated font.
            /// </summary>
            public const string ServerSync = nameof(ServerSync);
        }

        public const string StyleIdKey = "styleId";
        public const string Is3pfKey = "is3pf";

        /// <summary>
        /// Returns a new case-insensitive dictionary on each read, so changing one result never
        /// affects another.
        /// </summary>
        public static Dictionary<string, string> Empty
            => new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static Dictionary<string, string> CreateWithReason(string reason)
        {
            return Create(new Dictionary<string, string>
            {
                [ReasonKey] = reason
            });
        }

        public static Dictionary<string, string> CreateWithDownloadError(string errorCode, string errorMessage)
        {
            return Create(new Dictionary<string, string>
            {
                [DownloadErrorCodeKey] = errorCode,
                [DownloadErrorMessageKey] = errorMessage ?? string.Empty
            });
        }

        /// <summary>
        /// Null source gives an empty dictionary. Blank keys are dropped and null values become
        /// empty strings.
        /// </summary>
        public static Dictionary<string, string> Create(IDictionary<string, string> source)
        {
            if (source == null)
            {
                return Empty;
            }

            // Keys differing only in case collapse into one, and the later entry wins. For
            // example, "Reason" then "reason" leave a single entry.
            var dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var item in source)
            {
                if (!string.IsNullOrWhiteSpace(item.Key))
                {
                    dictionary[item.Key] = item.Value ?? string.Empty;
                }
            }

            return dictionary;
        }

        /// <summary>
        /// The target is cleared first, so none of its earlier entries survive.
        /// </summary>
        public static void CopyInto(IDictionary<string, string> target, IDictionary<string, string> source)
        {
            target.Clear();
            var preparedContext = Create(source);
            foreach (var kvp in preparedContext)
            {
                // Keys are written lower-cased, e.g. "styleId" is stored as "styleid".
                target[kvp.Key.ToLowerInvariant()] = kvp.Value;
            }
        }

        /// <summary>
        /// An empty style id or a null flag is omitted rather than stored. The flag is written as
        /// "true" or "false" so GetVariation can read it back.
        /// </summary>
        public static Dictionary<string, string> CreateVariation(string? styleId, bool? is3pf)
        {
            var result = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(styleId))
            {
                result[StyleIdKey] = styleId;
            }

            if (is3pf.HasValue)
            {
                result[Is3pfKey] = is3pf.Value ? "true" : "false";
            }

            return Create(result);
        }

        /// <summary>
        /// Extracts the style variation parameters from an activation context dictionary.
        /// </summary>
        /// <param name="context">The activation context dictionary.</param>
        /// <returns>A <see cref="VariationContext"/> containing the style ID and 3PF flag.</returns>
        public static VariationContext GetVariation(IDictionary<string, string>? context)
        {
            // A null or empty context gives both values as null.
            if (context == null || context.Count == 0)
            {
                return default;
            }

            string? styleId = null;
            // Whether key case matters depends on the passed dictionary's comparer. Dictionaries
            // from Create ignore case.
            if (context.TryGetValue(StyleIdKey, out var styleIdValue) && !string.IsNullOrEmpty(styleIdValue))
            {
                styleId = styleIdValue;
            }

            bool? is3pf = null;
            if (context.TryGetValue(Is3pfKey, out var is3pfValue) && !string.IsNullOrEmpty(is3pfValue))
            {
                // Any non-empty value other than "true", in any case, reads as false. For example,
                // "yes" gives false.
                is3pf = string.Equals(is3pfValue, "true", StringComparison.OrdinalIgnoreCase);
            }

            return new VariationContext(styleId, is3pf);
        }
    }
}
