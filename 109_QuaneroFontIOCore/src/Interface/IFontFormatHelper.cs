using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.FontIO.Core.Interface
{
    /// <summary>
    /// Filters activation input down to the file paths whose format is not supported.
    /// </summary>
    public interface IFontFormatHelper
    {
        /// <summary>
        /// Get unsupported file formats from the given font file output list
        /// </summary>
        /// <param name="fontDetails">font output activation list</param>
        /// <returns>unsupported file path</returns>
        IEnumerable<string> GetUnsupportedFormatFiles(IList<FontOperationAsset> fontDetails);
    }
}
