/*
 * Immutable request message that wraps a sequence of ProcessingAssetDetail items, stored exactly
 * as passed to the constructor.
 */
using Quanero.Sync.Model;

namespace Quanero.Sync.Messages.Request
{
    public class PerformRegistryOperation
    {
        public IEnumerable<ProcessingAssetDetail> ProcessAssetDetails { get; }

        public PerformRegistryOperation(IEnumerable<ProcessingAssetDetail> processAssetDetails)
        {
            ProcessAssetDetails = processAssetDetails;
        }
    }
}
