/*
 * Turns a family name into an id by trimming, lowercasing with invariant culture and removing all
 * whitespace, falling back to a random GUID for blank names. ResolveFamilyId uses the name
 * directly for Team-locked fonts. For all other fonts it reuses the id already cached for the same
 * MD5, or it stores a new one. Example: " Open Sans " gives "opensans".
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Quanero.Database.Contracts.Enums;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;

namespace Quanero.InstalledFonts
{
    public static partial class LocalFamilyIdResolver
    {
        [GeneratedRegex(@"\s+")]
        private static partial Regex WhitespaceRegex();

        public static string GenerateFamilyId(string familyName)
        {
            if (string.IsNullOrWhiteSpace(familyName))
            {
                // The GUID fallback differs on every call, so two blank-named fonts only share an
                // id when the MD5 cache links them.
                return Guid.NewGuid().ToString("N");
            }

            var normalized = WhitespaceRegex()
                .Replace(familyName.Trim().ToLowerInvariant(), string.Empty);

            // Covers the case where nothing remains after whitespace removal.
            return string.IsNullOrEmpty(normalized) ? Guid.NewGuid().ToString("N") : normalized;
        }

        public static string ResolveFamilyId(
            InstalledFontRawItem raw,
            string fontMd5,
            FontActivationLockReason lockReason,
            IDictionary<string, string> md5ToFamilyId)
        {
            // Team fonts never read or write the cache, so they always get an id taken from their
            // own FamilyName.
            if (lockReason == FontActivationLockReason.Team)
            {
                return GenerateFamilyId(raw.FamilyName);
            }

            if (md5ToFamilyId.TryGetValue(fontMd5, out var cached))
            {
                return cached;
            }

            var id = GenerateFamilyId(raw.FamilyName);
            // Only reached when the MD5 is absent, so this adds the entry rather than replacing
            // one.
            md5ToFamilyId[fontMd5] = id;

            return id;
        }
    }
}
