/*
 * Keeps the font ids to retry as an immutable hash set copied on construction.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.Client.Messages.Request
{
    public class FontRetrySyncRequest
    {
        public IImmutableSet<string> FontIds { get; }

        public FontRetrySyncRequest(IList<string> fontIds)
        {
            // Repeated ids are stored once, and an empty list yields an empty set.
            FontIds = fontIds.ToImmutableHashSet();
        }
    }
}
