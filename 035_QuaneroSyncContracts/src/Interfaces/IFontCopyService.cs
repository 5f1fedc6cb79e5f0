/*
 * Asynchronous font file operations across a set of download folders: copy one source file into
 * them, delete one file name from them, or clean all fonts from them and return an integer count.
 */
namespace Quanero.Sync.Contracts.Interfaces;

public interface IFontCopyService
{
    Task<IReadOnlyList<string>> CopyFontToDownloadFoldersAsync(
        string sourcePath,
        IReadOnlyList<string> downloadFolders);

    Task<IReadOnlyList<string>> DeleteFontFromDownloadFoldersAsync(
        string fileName,
        IReadOnlyList<string> downloadFolders);

    Task<int> CleanAllFontsFromDownloadFoldersAsync(
        IReadOnlyList<string> downloadFolders);
}
