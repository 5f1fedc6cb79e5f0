/*
 * Groups preference rows into a single immutable record, the value that UserPreferenceData exposes
 * as NotificationPreferences.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class PreferencesData
    {
        /// <summary>
        /// Rows may be null or empty and are kept by reference in the order given. Only a null
        /// __typename throws.
        /// </summary>
        public PreferencesData(string __typename, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceRowData>? rows = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Rows = rows;
        }

        public string __typename { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceRowData>? Rows { get; }
    }
}
