/*
 * Holds five optional customer-level feature switches as bool? values next to the required GraphQL
 * type name. The record is immutable, and its properties are set once in the constructor.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class CustomerSettingsData
    {
        /// <summary>
        /// Each switch has three states: true, false, or null when the caller omits it. Code that
        /// needs a plain bool must choose how to treat null, for example with ?? false. Only a null
        /// __typename throws.
        /// </summary>
        public CustomerSettingsData(string __typename, bool? allowFontFormatSelectionInFontList = null, bool? isProjectManagementEnabled = null, bool? isSSOEnabled = null, bool? shareIntentForProduction = null, bool? markUnmarkFontsAsProduction = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            AllowFontFormatSelectionInFontList = allowFontFormatSelectionInFontList;
            IsProjectManagementEnabled = isProjectManagementEnabled;
            IsSSOEnabled = isSSOEnabled;
            ShareIntentForProduction = shareIntentForProduction;
            MarkUnmarkFontsAsProduction = markUnmarkFontsAsProduction;
        }

        public string __typename { get; }

        public bool? AllowFontFormatSelectionInFontList { get; }

        public bool? IsProjectManagementEnabled { get; }

        public bool? IsSSOEnabled { get; }

        public bool? ShareIntentForProduction { get; }

        public bool? MarkUnmarkFontsAsProduction { get; }
    }
}
