using System.Collections.Generic;

namespace Quanero.Database.Contracts.Models.Hls
{
    /// <summary>
    /// Contains metadata about a font
    /// </summary>
    public class FontMetaData
    {
        /// <summary>
        /// The name of the font
        /// </summary>
        public string FontName { get; }

        /// <summary>
        /// a URL to details about this font
        /// </summary>
        public string FontUrl { get; }

        /// <summary>
        /// The post script name of the font
        /// </summary>
        public string FontPsName { get; }

        /// <summary>
        /// The file format for this font
        /// </summary>
        public string FontFormat { get; }

        /// <summary>
        /// The sortkey of this font
        /// </summary>
        public string SortKey { get; }

        /// <summary>
        /// A collection of languages that this font servers
        /// </summary>
        public IList<string> Languages { get; }

        /// <summary>
        /// Set if this is a protected font
        /// </summary>
        public bool IsPrivateFont { get; }

        /// <summary>
        /// Set if this is a custom font
        /// </summary>
        public bool IsCustomFont { get; }

        /// <summary>
        /// All of the possible categories this font fits into
        /// </summary>
        public IList<string> Categories { get; }

        /// <summary>
        /// Typographic classification information
        /// </summary>
        public Classification Classification { get; }

        /// <summary>
        /// Visual design properties in standard units
        /// </summary>
        public VisualProperties VisualProperties { get; }

        /// <summary>
        /// A null or empty string member is treated as absent by the asset merge, which then keeps
        /// the older value.
        /// </summary>
        public FontMetaData(string name, string url, string psName, string format, string sortKey, IList<string> languages, bool isPrivateFont, bool isCustomFont, IList<string> categories, Classification classification, VisualProperties visualProperties)
        {
            FontName = name;
            FontUrl = url;
            FontPsName = psName;
            FontFormat = format;
            SortKey = sortKey;
            // Stored as given and may be null, unlike Categories, which becomes an empty list when
            // null.
            Languages = languages;
            IsPrivateFont = isPrivateFont;
            IsCustomFont = isCustomFont;
            Categories = categories ?? new List<string>();
            Classification = classification;
            VisualProperties = visualProperties;
        }
    }
}
