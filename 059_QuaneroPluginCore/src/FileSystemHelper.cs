/*
 * Wraps file and folder operations over an injected IFileSystem, so a fake one can be substituted.
 * Items are copied by running a platform command through the injected process helper. The delete
 * methods report success by checking afterwards that the path is gone.
 */
using System.Runtime.InteropServices;
using System.IO.Abstractions;
using Quanero.Plugin.Core.Interface;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Plugin.Core
{
    public class FileSystemHelper : IFileSystemHelper
    {
        private IQuaneroProcessHelper processHelper;
        private readonly IFileSystem fileSystem;

        public FileSystemHelper(IQuaneroProcessHelper processHelperInstance, IFileSystem fileSystemInstance)
        {
            processHelper = processHelperInstance;
            fileSystem = fileSystemInstance;
        }

        /// <summary>
        /// Removes the subfolder named after the target's own base name, then makes sure the target
        /// exists. For /p/Foo.plugin this deletes /p/Foo.plugin/Foo and keeps any other contents.
        /// </summary>
        public void DeleteAndCreateTargetDirectory(string targetPath)
        {
            string name = fileSystem.Path.GetFileNameWithoutExtension(targetPath);
            string path = fileSystem.Path.Combine(targetPath, name);
            DeleteDirectory(path);
            fileSystem.Directory.CreateDirectory(targetPath);
        }

        public bool DeleteDirectory(string targetPath)
        {
            if (fileSystem.Directory.Exists(targetPath))
            {
                fileSystem.Directory.Delete(targetPath, true);
            }

            return !fileSystem.Directory.Exists(targetPath);
        }

        /// <summary>
        /// A file path is deleted as a file. Anything else, including a path that does not exist,
        /// goes to DeleteDirectory and so yields true.
        /// </summary>
        public bool DeleteFileOrDirectory(string targetPath)
        {
            if (fileSystem.File.Exists(targetPath))
            {
                fileSystem.File.Delete(targetPath);
                return !fileSystem.File.Exists(targetPath);
            }
            else
            {
                return DeleteDirectory(targetPath);
            }
        }

        public void CopyContents(string sourcePath, string targetPath)
        {
            string name = fileSystem.Path.GetFileName(sourcePath);
            string path = fileSystem.Path.Combine(targetPath, name);
            // Does nothing when the target folder is missing. macOS uses ditto with shell-quoted
            // paths; other platforms use copy with double quotes. Any stderr output counts as
            // failure, even with exit code 0.
            if (fileSystem.Directory.Exists(targetPath))
            {
                string command = RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? $"ditto {QuoteForShell(sourcePath)} {QuoteForShell(path)}" : $"copy \"{sourcePath}\" \"{path}\"";
                var (exitCode, stdout, stderr) = processHelper.ExecCommand(command);
                if (exitCode != 0 || !string.IsNullOrEmpty(stderr))
                {
                    throw new Exception($"Error copying contents from {sourcePath} to {targetPath}. Exit code: {exitCode}. StdOut: {stdout}. StdErr: {stderr}");
                }
            }
        }

        private static string QuoteForShell(string value)
        {
            // Wraps the value in single quotes and turns each ' into '\'' so the shell rejoins the
            // pieces: it's becomes 'it'\''s', and null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        public bool CheckIfPathExistsOnLocalFileSystem(string path)
        {
            return fileSystem.Directory.Exists(path) || fileSystem.File.Exists(path);
        }
        public string[] GetDirectories(string path)
        {
            return fileSystem.Directory.GetDirectories(path);
        }
    }
}
