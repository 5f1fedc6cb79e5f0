/*
 * Holds the outcome of deactivating a variation as an immutable record implementing
 * IIMutationResponseData, with an error list, a nullable success flag and the affected style
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class DeactivateVariationResponseData
        : global::Quanero.Strawberry.GraphClient.State.IIMutationResponseData
    {
        /// <summary>
        /// A null __typename throws ArgumentNullException. Errors, success and styles default to
        /// null and are assigned without validation, so, for example, success false with an empty
        /// errors list is stored as given.
        /// </summary>
        public DeactivateVariationResponseData(string __typename, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? errors = null, bool? success = null, global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? styles = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Errors = errors;
            Success = success;
            Styles = styles;
        }

        public string __typename { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? Errors { get; }

        public bool? Success { get; }

        public global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? Styles { get; }
    }
}
