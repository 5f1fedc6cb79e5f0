/*
 * Models one row of notification preferences: its category and sub-category names, a preference
 * code, the channels it can use as PreferenceChannelData, finer sub-toggles as
 * PreferenceSubToggleData, and a list of included items. PreferencesData holds rows of this type,
 * and UserPreferenceData reaches them through NotificationPreferences.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class PreferenceRowData
    {
        /// <summary>
        /// All six optional arguments default to null and are stored by reference; only __typename
        /// is checked.
        /// </summary>
        public PreferenceRowData(string __typename, string? categoryName = null, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceChannelData>? channels = null, string? preferenceCode = null, string? subCategoryName = null, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceSubToggleData>? subToggles = null, global::System.Collections.Generic.IReadOnlyList<string?>? whatsIncluded = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            CategoryName = categoryName;
            Channels = channels;
            PreferenceCode = preferenceCode;
            SubCategoryName = subCategoryName;
            SubToggles = subToggles;
            WhatsIncluded = whatsIncluded;
        }

        public string __typename { get; }

        public string? CategoryName { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceChannelData>? Channels { get; }

        public string? PreferenceCode { get; }

        public string? SubCategoryName { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceSubToggleData>? SubToggles { get; }

        /// <summary>
        /// Both the list and its entries are nullable, so a list such as ["alerts", null] is valid
        /// and readers must skip or handle null items.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<string?>? WhatsIncluded { get; }
    }
}
