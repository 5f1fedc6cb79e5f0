/*
 * Extracts a zip archive into a folder in one of two ways: in process through the .NET zip
 * library, or by running the unzip program at a fixed path and reading its exit code. The
 * in-process way reports failure by throwing; the external way catches every exception and returns
 * false.
 */
using System.Diagnostics;
using Quanero.Plugin.Core.Interface;

namespace Quanero.Plugin.Core
{
    public class ArchiveDecompressor : IArchiveDecompressor
    {
        /// <summary>
        /// Returns true whenever it returns at all. A bad archive, or an entry whose file already
        /// exists in the target folder, surfaces as an exception from ExtractToDirectory.
        /// </summary>
        public bool Unzip(string sourcePath, string targetPath)
        {
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }

            System.IO.Compression.ZipFile.ExtractToDirectory(sourcePath, targetPath);
            return true;
        }

        public bool ExtractZip(string sourcePath, string targetPath)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = @"/usr/bin/unzip",
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                // The -o flag makes unzip overwrite existing files without prompting. ArgumentList
                // passes each path as its own argument, so spaces in paths need no quoting.
                startInfo.ArgumentList.Add("-o");
                startInfo.ArgumentList.Add(sourcePath);
                startInfo.ArgumentList.Add("-d");
                startInfo.ArgumentList.Add(targetPath);

                Process unzipProcess = new Process
                {
                    StartInfo = startInfo
                };
                unzipProcess.Start();
                // Stdout is drained before waiting so the child cannot block on a full pipe. A
                // non-zero exit code from unzip returns false.
                unzipProcess.StandardOutput.ReadToEnd();
                unzipProcess.WaitForExit();
                return unzipProcess.ExitCode == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
