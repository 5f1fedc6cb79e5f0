/*
 * Builds a new dictionary from two optional string-keyed dictionaries, with overlay entries
 * replacing source entries whose keys match under the chosen string comparison.
 */
using System;
using System.Collections.Generic;

namespace Quanero.Shareable.Core.Extensions;

public static class DictionaryExtensions
{
    public static Dictionary<string, string> Merge(
        this IDictionary<string, string>? source,
        IDictionary<string, string>? overlay,
        StringComparison comparison = StringComparison.OrdinalIgnoreCase)
    {
        return Merge<string>(source, overlay, comparison);
    }

    public static Dictionary<string, TValue> Merge<TValue>(
        this IDictionary<string, TValue>? source,
        IDictionary<string, TValue>? overlay,
        StringComparison comparison = StringComparison.OrdinalIgnoreCase)
    {
        // With the default OrdinalIgnoreCase, source key "Port" and overlay key "PORT" collapse to
        // one entry that keeps the key "Port" and holds the overlay value.
        IEqualityComparer<string> comparer = StringComparer.FromComparison(comparison);
        var result = new Dictionary<string, TValue>(comparer);

        if (source is not null)
        {
            foreach (var (key, value) in source)
            {
                // Null, empty and whitespace keys are dropped.
                if (!string.IsNullOrWhiteSpace(key))
                {
                    result[key] = value;
                }
            }
        }

        // The overlay is applied second so it wins; neither input is changed, and two nulls give
        // an empty dictionary.
        if (overlay is not null)
        {
            foreach (var (key, value) in overlay)
            {
                if (!string.IsNullOrWhiteSpace(key))
                {
                    result[key] = value;
                }
            }
        }

        return result;
    }
}
