/*
 * Groups proxy-credential and file-watching helpers: reading and validating ProxyCredentials from
 * a file, locating that file and its directory, creating directories and attaching
 * FileSystemWatcher instances.
 */
using System.IO;

using Quanero.Sharable.Common.Concrete;

namespace Quanero.Sharable.Common.Interface;

public interface ICommonUtility
{
    ProxyCredentials ReadCredentialsFromFile(string filepath);
    FileSystemWatcher SetWatcher(string dirPath, string filename);
    bool IsProxyRequiredAuthentication();
    string ProxyFilePath();
    bool ValidateProxyObject(ProxyCredentials proxy);
    string DirectoryPath();
    void EnsureDirectoryExists(string path);
    /// <summary>
    /// The filter and the event handler both default to null, so callers may pass only the path.
    /// </summary>
    void SetupFileSystemWatcher(string path, string filter = null, FileSystemEventHandler onFileSystemEvent = null);
    void InitializeDirectoryAndWatcher();

}
