/*
 * Declares the two archive-extraction calls, each reporting success as a bool.
 */
namespace Quanero.Plugin.Core.Interface
{
    public interface IArchiveDecompressor
    {
        bool Unzip(string sourcePath, string targetPath);
        bool ExtractZip(string sourcePath, string targetPath);
    }
}
