/*
 * Holds a customer's entitlement limits and feature flags as an immutable record. Seat counts and
 * view and impression limits are int?, and permissions and enabled features are bool?. The
 * constructor is the only place values are set.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class EntitlementData
    {
        /// <summary>
        /// Twelve optional parameters follow the required __typename, all defaulting to null. No
        /// range check is made, so a seatsAvailable of -1 or a pageViewLimit of 0 is stored exactly
        /// as passed. Only a null __typename throws.
        /// </summary>
        public EntitlementData(string __typename, int? seatsAvailable = null, bool? allowImportedFonts = null, bool? isLicenseManagementEnabled = null, bool? allowDownload = null, bool? allowWebFontAccess = null, int? pageViewLimit = null, int? webImpressionLimit = null, bool? allowSelfHostingKits = null, bool? isAISearchEnabled = null, bool? isWhatTheFontEnabled = null, bool? isFontBridgeEnabled = null, int? fontBridgeSeatCount = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SeatsAvailable = seatsAvailable;
            AllowImportedFonts = allowImportedFonts;
            IsLicenseManagementEnabled = isLicenseManagementEnabled;
            AllowDownload = allowDownload;
            AllowWebFontAccess = allowWebFontAccess;
            PageViewLimit = pageViewLimit;
            WebImpressionLimit = webImpressionLimit;
            AllowSelfHostingKits = allowSelfHostingKits;
            IsAISearchEnabled = isAISearchEnabled;
            IsWhatTheFontEnabled = isWhatTheFontEnabled;
            IsFontBridgeEnabled = isFontBridgeEnabled;
            FontBridgeSeatCount = fontBridgeSeatCount;
        }

        public string __typename { get; }

        public int? SeatsAvailable { get; }

        public bool? AllowImportedFonts { get; }

        public bool? IsLicenseManagementEnabled { get; }

        public bool? AllowDownload { get; }

        public bool? AllowWebFontAccess { get; }

        /// <summary>
        /// Null and 0 stay distinct in these int? limits: null means the caller gave no value,
        /// while 0 is a stored limit of zero, so coalescing null to 0 changes the meaning.
        /// </summary>
        public int? PageViewLimit { get; }

        public int? WebImpressionLimit { get; }

        public bool? AllowSelfHostingKits { get; }

        public bool? IsAISearchEnabled { get; }

        public bool? IsWhatTheFontEnabled { get; }

        public bool? IsFontBridgeEnabled { get; }

        /// <summary>
        /// Stored independently of IsFontBridgeEnabled, so a seat count of 5 with the flag false or
        /// null is accepted without reconciliation.
        /// </summary>
        public int? FontBridgeSeatCount { get; }
    }
}
