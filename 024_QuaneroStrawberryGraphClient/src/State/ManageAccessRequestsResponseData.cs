/*
 * Carries the outcome of a batch operation on access requests: an error list, per-request results
 * as AccessRequestOperationResultData, an overall success flag, and success and failure counts. It
 * is exposed through IIMutationResponseData.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ManageAccessRequestsResponseData
        : global::Quanero.Strawberry.GraphClient.State.IIMutationResponseData
    {
        /// <summary>
        /// No consistency is enforced between the counts and Results: successCount 3 and
        /// failureCount 1 with a results list of two entries is stored unchanged. Every argument
        /// except __typename may be null, and a null __typename throws ArgumentNullException.
        /// </summary>
        public ManageAccessRequestsResponseData(string __typename, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? errors = null, int? failureCount = null, global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.AccessRequestOperationResultData>? results = null, bool? success = null, int? successCount = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Errors = errors;
            FailureCount = failureCount;
            Results = results;
            Success = success;
            SuccessCount = successCount;
        }

        public string __typename { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.ErrorDetailData>? Errors { get; }

        public int? FailureCount { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.AccessRequestOperationResultData>? Results { get; }

        /// <summary>
        /// Independent of the counts; for example, Success false with FailureCount 0 is accepted.
        /// </summary>
        public bool? Success { get; }

        public int? SuccessCount { get; }
    }
}
