/*
 * Holds a processed fonts count that is fixed at construction, with the parameterless constructor
 * setting it to 0.
 */
namespace Quanero.Sync.Model
{
    public class SinkDetails
    {
        public int ProcessedFontsCount { get; }

        public SinkDetails() {
            ProcessedFontsCount = 0; 
        }
        public SinkDetails(int processedFontsCount)
        {
            ProcessedFontsCount = processedFontsCount;
        }
    }
}
