/*
 * Declares the local file-system operations that install, uninstall and prerequisite handling use:
 * clearing, copying, deleting and checking whether paths exist.
 */
namespace Quanero.Plugin.Core.Interface
{
    public interface IFileSystemHelper
    {
        void DeleteAndCreateTargetDirectory(string targetPath);

        void CopyContents(string sourcePath, string targetPath);

        bool DeleteDirectory(string targetPath);

        bool DeleteFileOrDirectory(string targetPath);

        bool CheckIfPathExistsOnLocalFileSystem(string path);

        string[] GetDirectories(string path);
    }
}
