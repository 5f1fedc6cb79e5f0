using System.Collections.Generic;
using System.Text.Json;
using Akka.Event;
using Quanero.Sharable.Common.Message;

namespace Quanero.Sharable.Common.Helper
{
    /// <summary>
    /// Reads fields of the PubNub messages the PubNub actor forwards (Method plus its Args list).
    /// </summary>
    public static class PubNubMessageHelper
    {
        /// <summary>
        /// The correlationId the server put in the message's arguments, or an empty string when it
        /// sent none.
        /// </summary>
        public static string GetCorrelationIdFromPubNubMessage(ForwardMessage<List<object>> message, ILoggingAdapter logger)
        {
            foreach (var arg in message?.Content ?? new List<object>())
            {
                var json = arg switch
                {
                    null => null,
                    string text => text,
                    JsonElement element => element.GetRawText(),
                    IDictionary<string, object> dictionary => JsonSerializer.Serialize(dictionary),
                    _ => arg.ToString()
                };
                if (string.IsNullOrWhiteSpace(json) || !json.TrimStart().StartsWith("{"))
                {
                    continue;
                }
                try
                {
                    using var document = JsonDocument.Parse(json);
                    foreach (var property in document.RootElement.EnumerateObject())
                    {
                        if (string.Equals(property.Name, "correlationId", System.StringComparison.OrdinalIgnoreCase))
                        {
                            return property.Value.ToString();
                        }
                    }
                }
                catch (JsonException ex)
                {
                    logger?.Warning("Could not read PubNub message argument as JSON: {0}", ex.Message);
                }
            }
            return string.Empty;
        }
    }
}
