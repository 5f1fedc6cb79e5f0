/*
 * Records an activation state with optional activation and deactivation timestamps. The class is
 * immutable and partial, so other declarations of the same class can extend it.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class ActivatedStatusData
    {
        /// <summary>
        /// The timestamps are DateTimeOffset?, so the offset is kept. No check ties them to
        /// ActivationState or orders them, so a DeactivatedOn earlier than ActivatedOn is stored as
        /// given.
        /// </summary>
        public ActivatedStatusData(string __typename, string? activationState = null, global::System.DateTimeOffset? activatedOn = null, global::System.DateTimeOffset? deactivatedOn = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            ActivationState = activationState;
            ActivatedOn = activatedOn;
            DeactivatedOn = deactivatedOn;
        }

        public string __typename { get; }

        public string? ActivationState { get; }

        public global::System.DateTimeOffset? ActivatedOn { get; }

        public global::System.DateTimeOffset? DeactivatedOn { get; }
    }
}
