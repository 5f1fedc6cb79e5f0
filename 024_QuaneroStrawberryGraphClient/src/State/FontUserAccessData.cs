/*
 * Wraps an optional read-only list of BYOFFontAccess values with the required GraphQL type name in
 * an immutable record.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class FontUserAccessData
    {
        /// <summary>
        /// The list is kept by reference and may be null or empty, and these two cases stay
        /// distinct. Only a null __typename throws.
        /// </summary>
        public FontUserAccessData(string __typename, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess>? accesses = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Accesses = accesses;
        }

        public string __typename { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.BYOFFontAccess>? Accesses { get; }
    }
}
