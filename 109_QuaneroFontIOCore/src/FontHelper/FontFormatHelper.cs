/*
 * Sniffs each font file's first four bytes through the injected file system to classify it, and
 * returns the paths of assets whose detected kind is in FontFormat.UnsupportedFormats. Because the
 * file system is injected, tests can run the detection against an in-memory file system.
 */
using Quanero.FontIO.Core.Enums;
using Quanero.FontIO.Core.Interface;
using Quanero.Sharable.Common.DataModal;
using System.IO.Abstractions;
using System.Text;

namespace Quanero.FontIO.Core.FontHelper
{
    public class FontFormatHelper : IFontFormatHelper
    {
        private readonly IFileSystem fileSystem;

        public FontFormatHelper(IFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }

        /// <summary>
        /// Any file that cannot be opened or read yields Unknown, so it is never reported as
        /// unsupported. A file shorter than four bytes leaves zero bytes in the buffer, which match
        /// no signature and also give Unknown.
        /// </summary>
        private FontFormat.FontFormatType ReadFontFormat(string fontPath)
        {
            try
            {
                byte[] fileSignatureBytes = new byte[4];
                using (FileSystemStream fs = fileSystem.FileStream.New(fontPath, FileMode.Open, FileAccess.Read))
                {
                    fs.Read(fileSignatureBytes, 0, fileSignatureBytes.Length);
                    string signature = Encoding.ASCII.GetString(fileSignatureBytes);

                    return signature switch
                    {
                        "OTTO" => FontFormat.FontFormatType.OTTO,
                        "wOFF" => FontFormat.FontFormatType.WOFF,
                        "wOF2" => FontFormat.FontFormatType.WOF2,
                        _ => FontFormat.FontFormatType.Unknown
                    };
                }
            }
            catch (Exception)
            {
                return FontFormat.FontFormatType.Unknown;
            }
        }

        /// <summary>
        /// The result is lazy, so each enumeration opens and reads every asset's file again. Assets
        /// with the same path are returned once per asset.
        /// </summary>
        public IEnumerable<string> GetUnsupportedFormatFiles(IList<FontOperationAsset> fontDetails)
        {
            return fontDetails.Where(x => FontFormat.UnsupportedFormats.Contains(ReadFontFormat(x.FontPath))).Select(t => t.FontPath);
        }
    }
}
