/*
 * Holds the event-type strings that plugins send, says which of them need authentication, and maps
 * each to the response event type used for the reply. Callers check RequiresAuthentication on an
 * incoming type and, once it is handled, call GetResponseEventType on it to name the reply.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quanero.PluginManagement.Contracts.Enums
{
    public static class Events
    {
        /// <summary>
        /// List of events that require authentication.
        /// </summary>
        private static readonly IReadOnlyList<string> _eventsWithAuthentication = new List<string>
        {
            FONTSMISSING,
            DOCUMENTOPEN,
            DOCUMENTOPENED,
            DOCUMENTCLOSE,
            DOCUMENTCLOSED,
            APPOPEN,
            APPCLOSE
        }.AsReadOnly();

        public const string FONTSMISSING = "FONTS_MISSING";
        public const string DOCUMENTOPEN = "DOCUMENT_OPEN";
        public const string DOCUMENTOPENED = "DOCUMENT_OPENED";
        public const string DOCUMENTCLOSE = "DOCUMENT_CLOSE";
        public const string DOCUMENTCLOSED = "DOCUMENT_CLOSED";
        public const string APPOPEN = "APP_OPEN";
        public const string APPCLOSE = "APP_CLOSE";

        /// <summary>
        /// Exact, case-sensitive match against the list above. All seven constants are listed, so
        /// null or any unknown type returns false.
        /// </summary>
        public static bool RequiresAuthentication(string eventType)
            => _eventsWithAuthentication.Contains(eventType);

        public static string GetResponseEventType(this string eventType)
        {
            // Example: "APP_OPEN" gives "APP_OPEN_RESPONSE", while null or any other string
            // throws. These results equal the ResponseEvents constants, so a new event needs an
            // entry in both places.
            return eventType switch
            {
                FONTSMISSING => "FONTS_MISSING_RESPONSE",
                DOCUMENTOPEN => "DOCUMENT_OPEN_RESPONSE",
                DOCUMENTOPENED => "DOCUMENT_OPENED_RESPONSE",
                DOCUMENTCLOSE => "DOCUMENT_CLOSE_RESPONSE",
                DOCUMENTCLOSED => "DOCUMENT_CLOSED_RESPONSE",
                APPOPEN => "APP_OPEN_RESPONSE",
                APPCLOSE => "APP_CLOSE_RESPONSE",
                _ => throw new System.ArgumentException($"No response event type defined for {eventType}")
            };
        }
    }
}
