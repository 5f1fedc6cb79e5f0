/*
 * Carries variation ids and a context string. The list is stored by reference, so later changes
 * the caller makes to it show through.
 */
using System.Collections.Generic;

namespace Quanero.Client.Messages.Request
{
    public class AssetsStatusRequest
    {
        public IList<string> VariationIds { get; }
        public string Context { get; }

        public AssetsStatusRequest(IList<string> variationIds, string context)
        {
            VariationIds = variationIds;
            Context = context;
        }
    }
}
