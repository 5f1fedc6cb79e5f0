/*
 * Holds deactivation font ids in an immutable set built from the given list.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.Client.Messages.Request
{
    public class FontDeactivationRequest
    {
        public IImmutableSet<string> FontIds { get; }

        public FontDeactivationRequest(IList<string> fontIds)
        {
            // Copying here means later edits to the caller's list do not affect this request.
            FontIds = fontIds.ToImmutableHashSet();
        }
    }
}
