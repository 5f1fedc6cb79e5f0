/*
 * Holds the outcome of one access-request operation as an immutable record. The constructor takes
 * a required GraphQL type name and four optional values, and get-only properties expose them
 * unchanged.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class AccessRequestOperationResultData
    {
        /// <summary>
        /// Throws ArgumentNullException only for a null __typename. Success and Status are stored
        /// independently, so a false Success with a non-null Status is accepted as given.
        /// </summary>
        public AccessRequestOperationResultData(string __typename, string? error = null, string? status = null, string? styleId = null, bool? success = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Error = error;
            Status = status;
            StyleId = styleId;
            Success = success;
        }

        public string __typename { get; }

        public string? Error { get; }

        public string? Status { get; }

        public string? StyleId { get; }

        public bool? Success { get; }
    }
}
