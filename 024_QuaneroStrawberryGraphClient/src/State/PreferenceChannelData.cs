/*
 * Describes one delivery channel inside a preference row: whether it applies, which Channel it is,
 * and its ChannelState. All three are optional and immutable.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class PreferenceChannelData
    {
        /// <summary>
        /// Applicable and state are independent; for example, applicable false with a state value
        /// is accepted, and nothing here hides the state in that case. Only __typename is
        /// validated.
        /// </summary>
        public PreferenceChannelData(string __typename, bool? applicable = null, global::Quanero.Strawberry.GraphClient.Channel? channel = null, global::Quanero.Strawberry.GraphClient.ChannelState? state = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Applicable = applicable;
            Channel = channel;
            State = state;
        }

        public string __typename { get; }

        public bool? Applicable { get; }

        public global::Quanero.Strawberry.GraphClient.Channel? Channel { get; }

        public global::Quanero.Strawberry.GraphClient.ChannelState? State { get; }
    }
}
