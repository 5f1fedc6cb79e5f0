/*
 * A message holding a read-only list of ProcessingFontRecord and an AllowInstallFonts flag that
 * defaults to true. The constructor keeps the given list reference rather than building a new
 * list.
 */
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.ActorMessages
{
    public sealed class TrackAssetsModifiedFromProcessingFontsMessage
    {
        public TrackAssetsModifiedFromProcessingFontsMessage(
            IReadOnlyList<ProcessingFontRecord> records, 
            bool allowInstallFonts = true)
        {
            Records = records;
            AllowInstallFonts = allowInstallFonts;
        }

        public IReadOnlyList<ProcessingFontRecord> Records { get; }
        public bool AllowInstallFonts { get; }
    }
}
