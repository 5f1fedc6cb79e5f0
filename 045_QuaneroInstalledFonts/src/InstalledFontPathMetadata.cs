/*
 * Classifies font file paths with two string checks: whether the extension marks a font collection
 * file, and whether any folder or file-name segment contains "Adobe". Both return false for null,
 * empty or whitespace-only paths, and neither touches the file system.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quanero.InstalledFonts
{
    public static class InstalledFontPathMetadata
    {
        public static bool IsCollectionFontFile(string fontPath)
        {
            if (string.IsNullOrWhiteSpace(fontPath))
            {
                return false;
            }

            // A path with no extension gives an empty string, which is never in the set, so the
            // result is false.
            string extension = System.IO.Path.GetExtension(fontPath);
            // The set uses the default case-sensitive comparer and holds only uppercase entries,
            // so the extension is uppercased first; ".ttc" becomes ".TTC" and matches.
            return _collectionFontExtensions.Contains(extension.ToUpperInvariant());
        }

        public static bool IsAdobeFontPath(string fontPath)
        {
            if (string.IsNullOrWhiteSpace(fontPath))
            {
                return false;
            }

            var separators = new[]
                                 {
                                     System.IO.Path.DirectorySeparatorChar,
                                     System.IO.Path.AltDirectorySeparatorChar
                                 };

            // Every segment is tested, including the file name, so both "C:\Fonts\Adobe\x.otf" and
            // "C:\Fonts\AdobeGaramond.otf" return true.
            return fontPath
                       .Split(separators)
                       .Any(segment => segment.Contains("Adobe", StringComparison.OrdinalIgnoreCase));
        }

        private static readonly HashSet<string> _collectionFontExtensions = new HashSet<string>
                                                                               {
                                                                                   ".TTC",
                                                                                   ".OTC"
                                                                               };
    }
}
