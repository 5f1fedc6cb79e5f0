/*
 * Holds one sub-toggle within a preference row: an event code, a trigger code and a ChannelState,
 * each optional, with the required GraphQL type name.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class PreferenceSubToggleData
    {
        /// <summary>
        /// State uses the same ChannelState enum as a channel entry but is stored as its own
        /// nullable value, and no link to any channel is kept here. A null __typename throws.
        /// </summary>
        public PreferenceSubToggleData(string __typename, string? eventCode = null, global::Quanero.Strawberry.GraphClient.ChannelState? state = null, string? triggerCode = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            EventCode = eventCode;
            State = state;
            TriggerCode = triggerCode;
        }

        public string __typename { get; }

        public string? EventCode { get; }

        public global::Quanero.Strawberry.GraphClient.ChannelState? State { get; }

        public string? TriggerCode { get; }
    }
}
