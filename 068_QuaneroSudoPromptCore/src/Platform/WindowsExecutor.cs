/*
 * Runs a command with administrator rights on Windows by writing it into a batch file in a fresh
 * temp folder and starting an embedded helper executable elevated, with that folder as its
 * argument. ExecuteElevatedAsync creates the folder, copies the helper out of the assembly, writes
 * command.bat, waits for the elevated start to return, then parses the status, stdout and stderr
 * files in the same folder. The folder is deleted in every outcome, including failures and
 * cancellation.
 */
using System.Globalization;
using System.Reflection;
using System.Text;
using Quanero.Shareable.Contracts.Enums;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;
using Quanero.SudoPrompt.Core.Utilities;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.SudoPrompt.Core.Platform;

public class WindowsExecutor : BaseSudoPromptExecutor
{
    private const string HELPER_EXE_NAME = "VallaniaElevationHelper.exe";
    private const string HELPER_RESOURCE_NAME = "Quanero.SudoPrompt.Core.Resources.VallaniaElevationHelper.exe";

    public WindowsExecutor(
        IFileSystemHelper fileSystemHelper,
        IPathHelper pathHelper,
        ISudoInputValidator inputValidator,
        IProcessHelper processHelper)
        : base(fileSystemHelper, pathHelper, inputValidator)
    {
        ProcessHelper = processHelper;
    }

    private IProcessHelper ProcessHelper { get; }

    protected override async Task<SudoResult> ExecuteElevatedAsync(
        string command,
        SudoOptions options,
        CancellationToken cancellationToken)
    {
        var tempPath = PathHelper.GetFolderPath(WinFolder.TempDir);
        if (string.IsNullOrEmpty(tempPath))
        {
            throw new InvalidOperationException("Path.GetTempPath() not defined.");
        }

        var uuid = Guid.NewGuid().ToString("N");
        var instancePath = Path.Combine(tempPath, uuid);

        // The folder path is later passed to the helper inside double quotes, so a quote in it is
        // refused before anything is written.
        if (instancePath.Contains('"'))
        {
            throw new InvalidOperationException("instance.path cannot contain double-quotes.");
        }

        // These are the files of one run in the instance folder: the script to execute and the
        // status, stdout and stderr files read back after elevation.
        var pathCommand = Path.Combine(instancePath, "command.bat");
        var pathStdout = Path.Combine(instancePath, "stdout");
        var pathStderr = Path.Combine(instancePath, "stderr");
        var pathStatus = Path.Combine(instancePath, "status");

        try
        {
            FileSystemHelper.FileSystem.Directory.CreateDirectory(instancePath);

            await ExtractHelperAsync(instancePath, cancellationToken);

            await WriteCommandScriptAsync(pathCommand, command, options, cancellationToken);

            await ElevateAsync(instancePath, cancellationToken);

            return await ReadResultAsync(pathStatus, pathStdout, pathStderr, cancellationToken);
        }
        finally
        {
            // The whole instance folder, helper executable included, is removed whether the run
            // returned or threw.
            FileSystemHelper.DeleteFileOrFolder(instancePath);
        }
    }

    /// <summary>
    /// Copies the helper executable out of the assembly's manifest resources into the instance
    /// folder; a missing resource throws before any file is created.
    /// </summary>
    internal async Task ExtractHelperAsync(string instancePath, CancellationToken cancellationToken)
    {
        var helperDestPath = Path.Combine(instancePath, HELPER_EXE_NAME);

        await using var resourceStream = GetHelperResourceStream() ?? throw new InvalidOperationException(
                $"Could not find embedded resource: {HELPER_RESOURCE_NAME}. Ensure the elevation helper was built and embedded on Windows.");
        await using var fileStream = FileSystemHelper.FileSystem.File.Create(helperDestPath);
        await resourceStream.CopyToAsync(fileStream, cancellationToken);
    }

    /// <summary>
    /// Gets the embedded resource stream for the Windows elevation helper.
    /// Can be overridden for testing purposes.
    /// </summary>
    protected virtual Stream? GetHelperResourceStream()
    {
        return Assembly.GetExecutingAssembly()
            .GetManifestResourceStream(HELPER_RESOURCE_NAME);
    }

    /// <summary>
    /// Writes command.bat: echo off, code page 65001 (UTF-8) to match the BOM-less UTF-8 encoding
    /// the file is written in, cd into this process's current directory, one set per Env entry,
    /// then the command.
    /// </summary>
    internal async Task WriteCommandScriptAsync(
        string pathCommand,
        string command,
        SudoOptions options,
        CancellationToken cancellationToken)
    {
        var currentDir = FileSystemHelper.FileSystem.Directory.GetCurrentDirectory();

        // The directory is inserted between double quotes with no escaping, so a quote in it is
        // refused.
        if (currentDir.Contains('"'))
        {
            throw new InvalidOperationException("Current working directory cannot contain double-quotes.");
        }

        var script = new StringBuilder();
        script.AppendLine("@echo off");
        script.AppendLine("chcp 65001>nul");
        // The /d switch lets cd also change drive, e.g. from C: to a working directory on D:.
        script.AppendLine(CultureInfo.InvariantCulture, $"cd /d \"{currentDir}\"");

        if (options.Env != null)
        {
            foreach (var (key, value) in options.Env)
            {
                var escapedValue = EscapeWindowsSpecialChars(value);
                // Values are escaped for cmd; keys are written bare, since the validator run by
                // ExecAsync has already limited them to letters, digits and underscores.
                script.AppendLine(CultureInfo.InvariantCulture, $"set {key}={escapedValue}");
            }
        }

        script.AppendLine(command);

        var utf8WithoutBom = new UTF8Encoding(false);
        await FileSystemHelper.FileSystem.File.WriteAllTextAsync(pathCommand, script.ToString(), utf8WithoutBom, cancellationToken);
    }

    /// <summary>
    /// Escapes characters cmd treats specially in a set line. The caret is handled first so the
    /// carets added for the other characters are not doubled again; "a&amp;b%" becomes
    /// "a^&amp;b%%".
    /// </summary>
    private static string EscapeWindowsSpecialChars(string value)
    {
        return value
            .Replace("^", "^^")
            .Replace("%", "%%")
            .Replace("<", "^<")
            .Replace(">", "^>")
            .Replace("|", "^|")
            .Replace("&", "^&");
    }

    /// <summary>
    /// Virtual so the elevation step can be replaced; the helper receives the instance folder
    /// wrapped in double quotes as its single argument string.
    /// </summary>
    protected virtual async Task ElevateAsync(string instancePath, CancellationToken cancellationToken)
    {
        var helperPath = Path.Combine(instancePath, HELPER_EXE_NAME);
        // StartElevatedProcess displays a UAC prompt and typically blocks until the user
        // responds. Offload it to a background thread so the async method remains non-blocking.
        // WaitAsync(cancellationToken) lets the caller stop waiting when cancellation is requested.
        await Task.Run(() =>
        {
            ProcessHelper.StartElevatedProcess(helperPath, $"\"{instancePath}\"");
        }, cancellationToken).WaitAsync(cancellationToken);
    }

    /// <summary>
    /// Reads the status, stdout and stderr files from the instance folder; a status that trims to
    /// an integer becomes ExitCode, while text such as "x" yields -1 with stdout kept and stderr
    /// replaced by a message quoting it.
    /// </summary>
    private async Task<SudoResult> ReadResultAsync(
        string pathStatus,
        string pathStdout,
        string pathStderr,
        CancellationToken cancellationToken)
    {
        var codeText = await FileSystemHelper.FileSystem.File.ReadAllTextAsync(pathStatus, cancellationToken);
        var stdout = await FileSystemHelper.FileSystem.File.ReadAllTextAsync(pathStdout, cancellationToken);
        var stderr = await FileSystemHelper.FileSystem.File.ReadAllTextAsync(pathStderr, cancellationToken);

        if (!int.TryParse(codeText.Trim(), CultureInfo.InvariantCulture, out var code))
        {
            return new SudoResult
            {
                ExitCode = -1,
                Stdout = stdout,
                Stderr = $"Malformed exit-code file content: {codeText.Trim()}"
            };
        }

        return new SudoResult
        {
            ExitCode = code,
            Stdout = stdout,
            Stderr = stderr
        };
    }
}
