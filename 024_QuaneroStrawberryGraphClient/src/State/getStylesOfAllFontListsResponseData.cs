/*
 * Wraps the style connection returned for the styles of all font lists in an immutable record with
 * the required GraphQL type name.
 */
using System;
using System.Runtime.CompilerServices;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class getStylesOfAllFontListsResponseData
    {
        /// <summary>
        /// Styles defaults to null and is stored by reference; a null __typename throws
        /// ArgumentNullException before assignment.
        /// </summary>
        public getStylesOfAllFontListsResponseData(string __typename, global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? styles = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Styles = styles;
        }

        public string __typename { get; }

        public global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Styles { get; }
    }
}
