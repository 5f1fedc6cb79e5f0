namespace Quanero.Sharable.Common.Interface;

public interface IFileManager
{
    /// <summary>
    /// The default false leaves hard deletion opt-in.
    /// </summary>
    bool DeleteFile(string filePath, bool hardDelete = false);
    bool CreateAssetsDirectory(string directoryPath);
    /// <summary>
    /// Empties the download cache folder ("Cache") under the given application data folder.
    /// </summary>
    void DeleteFilesInCache(string appDataPath);
}
