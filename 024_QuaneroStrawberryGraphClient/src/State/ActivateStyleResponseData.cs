/*
 * Represents a style activation result as an immutable record implementing IIMutationResponseData,
 * holding an error list, a nullable success flag and a style connection.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ActivateStyleResponseData
        : global::Quanero.Strawberry.GraphClient.State.IIMutationResponseData
    {
        /// <summary>
        /// Only __typename is validated; the other arguments default to null and are stored as
        /// passed. Success is a three-state bool?, so readers must handle null separately from
        /// false. A true Success alongside a non-empty errors list is not rejected here.
        /// </summary>
        public ActivateStyleResponseData(string __typename, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? errors = null, bool? success = null, global::Quanero.Strawberry.GraphClient.State.StyleConnectionData? styles = null)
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
