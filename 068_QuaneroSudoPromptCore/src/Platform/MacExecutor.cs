/*
 * Runs a command with administrator rights on macOS by assembling a throwaway applet bundle in a
 * fresh temp folder and launching it. ExecuteElevatedAsync drives a fixed sequence: unpack the
 * embedded applet zip into the bundle, optionally swap in a custom icon, rename the bundle through
 * PlistBuddy, write a shell script holding the working directory, exported variables and the
 * command, run the applet binary under a timeout, then read the code, stdout and stderr files
 * found in the bundle's MacOS folder. Extraction has to come first because every later step reads
 * or writes inside the unpacked bundle. The whole instance folder is removed when the sequence
 * ends, whether it succeeded or threw.
 */
using System.Globalization;
using System.Text;
using System.Reflection;
using Quanero.Shareable.Contracts.Enums;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;
using Quanero.SudoPrompt.Core.Utilities;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.SudoPrompt.Core.Platform;

public class MacExecutor : BaseSudoPromptExecutor
{
    private readonly IProcessHelper _processHelper;
    /// <summary>
    /// Used both when stderr from the applet mentions "User canceled" and when no exit-code file
    /// exists after the run, so callers get one message for both cases.
    /// </summary>
    private const string PERMISSION_DENIED = "User did not grant permission.";
    private const string APPLET_ZIP = "sudo-prompt-applet.zip";
    private const string CONTENTS_DIR = "Contents";

    public MacExecutor(
        IFileSystemHelper fileSystemHelper,
        IPathHelper pathHelper,
        ISudoInputValidator inputValidator,
        IProcessHelper processHelper)
        : base(fileSystemHelper, pathHelper, inputValidator)
    {
        _processHelper = processHelper;
    }

    protected override async Task<SudoResult> ExecuteElevatedAsync(
        string command,
        SudoOptions options,
        CancellationToken cancellationToken)
    {
        // The temp folder comes from the path helper; an empty result stops the call before
        // anything is created on disk.
        var tempPath = PathHelper.GetFolderPath(MacFolder.TempDir);
        if (string.IsNullOrEmpty(tempPath))
        {
            throw new InvalidOperationException("Path.GetTempPath() not defined.");
        }

        // The "N" format gives 32 hex digits without hyphens, so each call works in its own
        // folder; with a temp path of /tmp and Name "My App", appPath becomes /tmp/<32 digits>/My
        // App.app.
        var uuid = Guid.NewGuid().ToString("N");
        var instancePath = Path.Combine(tempPath, uuid);
        var appPath = Path.Combine(instancePath, $"{options.Name}.app");

        try
        {
            await ExtractAppletAsync(appPath, cancellationToken);
            await CopyIconAsync(appPath, options.Icns, cancellationToken);
            await UpdatePropertyListAsync(appPath, options.Name, cancellationToken);
            await WriteCommandScriptAsync(appPath, command, options, cancellationToken);
            await OpenAppletAsync(appPath, cancellationToken);
            return await ReadResultAsync(appPath, cancellationToken);
        }
        finally
        {
            // The instance folder is recomputed as appPath's parent and deleted even when a step
            // threw, which takes the bundle, script and result files with it.
            var instanceDir = Path.GetDirectoryName(appPath);
            if (!string.IsNullOrEmpty(instanceDir))
                FileSystemHelper.DeleteFileOrFolder(instanceDir);
        }
    }

    /// <summary>
    /// Copies the embedded applet zip into the instance folder, unpacks it with /usr/bin/unzip into
    /// appPath, then deletes the zip. The parent folder is created here because this is the first
    /// step of a run and nothing exists on disk yet.
    /// </summary>
    internal async Task ExtractAppletAsync(string appPath, CancellationToken cancellationToken)
    {
        var instancePath = Path.GetDirectoryName(appPath);
        if (string.IsNullOrEmpty(instancePath))
        {
            throw new InvalidOperationException("Failed to get parent directory for applet path");
        }

        FileSystemHelper.FileSystem.Directory.CreateDirectory(instancePath);

        var zipPath = Path.Combine(instancePath, APPLET_ZIP);

        // Extract embedded resource to temp file
        await using (var resourceStream = GetAppletResourceStream())
        {
            if (resourceStream == null)
            {
                throw new InvalidOperationException($"Could not find embedded resource: Quanero.SudoPrompt.Core.Resources.{APPLET_ZIP}");
            }

            // The resource is written to a file first because unzip is handed a file path, not a
            // stream.
            await using var fileStream = FileSystemHelper.FileSystem.File.Create(zipPath);
            await resourceStream.CopyToAsync(fileStream, cancellationToken);
        }

        // Use unzip to extract to temp location
        var (exitCode, _, stderr) = await _processHelper.ExecProcessAsync(
            "/usr/bin/unzip",
            [ "-o", zipPath, "-d", appPath ],
            null,
            cancellationToken);

        // Clean up zip file
        try
        {
            // Deleting the zip happens before the exit code is checked, so it is attempted whether
            // unzip succeeded or not; I/O and permission errors are ignored because the instance
            // folder is deleted afterwards anyway.
            FileSystemHelper.FileSystem.File.Delete(zipPath);
        }
        catch (IOException)
        {
            // Ignore cleanup errors
        }
        catch (UnauthorizedAccessException)
        {
            // Ignore cleanup errors
        }

        // A nonzero unzip exit code aborts the run with unzip's stderr as the message.
        if (exitCode != 0)
        {
            throw new InvalidOperationException($"Failed to extract applet: {stderr}");
        }
    }

    /// <summary>
    /// With no icon path the applet's bundled icon is kept; otherwise the given file's bytes
    /// overwrite Contents/Resources/applet.icns inside the unpacked bundle.
    /// </summary>
    internal async Task CopyIconAsync(string appPath, string? icnsPath, CancellationToken cancellationToken)
    {
        if (string.IsNullOrEmpty(icnsPath))
        {
            return;
        }

        var iconBytes = await FileSystemHelper.FileSystem.File.ReadAllBytesAsync(icnsPath, cancellationToken);
        var resourcesPath = Path.Combine(appPath, CONTENTS_DIR, "Resources", "applet.icns");
        await FileSystemHelper.FileSystem.File.WriteAllBytesAsync(resourcesPath, iconBytes, cancellationToken);
    }

    /// <summary>
    /// Sets CFBundleName in the bundle's Info.plist to the option name plus " Password Prompt",
    /// e.g. "My App" becomes "My App Password Prompt".
    /// </summary>
    internal async Task UpdatePropertyListAsync(string appPath, string name, CancellationToken cancellationToken)
    {
        var plistPath = Path.Combine(appPath, CONTENTS_DIR, "Info.plist");
        var cfBundleName = $"{name} Password Prompt";

        if (cfBundleName.Contains('\''))
        {
            throw new InvalidOperationException("Value should not contain single quotes.");
        }

        // PlistBuddy receives the whole Set instruction as the single argument after -c; a nonzero
        // exit code aborts the run with its stderr.
        var (exitCode, _, stderr) = await _processHelper.ExecProcessAsync(
            "/usr/libexec/PlistBuddy",
            [ "-c", $"Set :CFBundleName {cfBundleName}", plistPath ],
            null,
            cancellationToken);

        if (exitCode != 0)
        {
            throw new InvalidOperationException($"Failed to update property list: {stderr}");
        }
    }

    /// <summary>
    /// Builds the shell script for the applet: a cd into this process's current directory, one
    /// export per Env entry, then the command verbatim on its own line.
    /// </summary>
    internal async Task WriteCommandScriptAsync(
        string appPath,
        string command,
        SudoOptions options,
        CancellationToken cancellationToken)
    {
        var commandPath = Path.Combine(appPath, CONTENTS_DIR, "MacOS", "sudo-prompt-command");
        var script = new StringBuilder();

        var currentDir = FileSystemHelper.FileSystem.Directory.GetCurrentDirectory();
        // The directory is wrapped in double quotes with inner quotes backslash-escaped, so a path
        // with spaces or quotes stays one argument.
        script.AppendLine(CultureInfo.InvariantCulture, $"cd \"{StringHelper.EscapeDoubleQuotes(currentDir)}\"");

        // Set environment variables if specified
        if (options.Env != null)
        {
            foreach (var (key, value) in options.Env)
            {
                // Values are quoted and escaped the same way; keys are written bare, since the
                // validator run by ExecAsync has already limited them to letters, digits and
                // underscores.
                script.AppendLine(CultureInfo.InvariantCulture, $"export {key}=\"{StringHelper.EscapeDoubleQuotes(value)}\"");
            }
        }

        // The command is appended unmodified after the setup lines, so it runs in that directory
        // with those variables set.
        script.AppendLine(command);

        // Write script as bash file without UTF BOM to avoid shebang issues
        var utf8WithoutBom = new UTF8Encoding(false);
        await FileSystemHelper.FileSystem.File.WriteAllTextAsync(commandPath, script.ToString(), utf8WithoutBom, cancellationToken);
    }

    /// <summary>
    /// Gets the timeout in seconds for the macOS authorization dialog.
    /// Override for testing.
    /// </summary>
    protected virtual int GetMacTimeoutSeconds() => 300; // 5 minutes

    /// <summary>
    /// Gets the embedded resource stream for the macOS applet.
    /// Can be overridden for testing purposes.
    /// </summary>
    protected virtual Stream? GetAppletResourceStream()
    {
        // Looks the resource up in this assembly's manifest; a missing resource yields null, which
        // ExtractAppletAsync turns into an exception.
        return Assembly.GetExecutingAssembly()
            .GetManifestResourceStream($"Quanero.SudoPrompt.Core.Resources.applet.zip");
    }

    /// <summary>
    /// Runs the applet's binary from its own MacOS folder and waits for it, turning a cancel marker
    /// in stderr, a nonzero exit code or an expired timeout into exceptions.
    /// </summary>
    internal async Task OpenAppletAsync(string appPath, CancellationToken cancellationToken)
    {
        var binaryPath = Path.Combine(appPath, CONTENTS_DIR, "MacOS", "applet");
        var workingDirectory = Path.GetDirectoryName(binaryPath);
        if (string.IsNullOrEmpty(workingDirectory))
        {
            throw new InvalidOperationException("Failed to get working directory for applet binary");
        }

        var timeoutSeconds = GetMacTimeoutSeconds();
        using var timeoutCts = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds));
        // The linked token fires on whichever comes first, the caller's cancellation or the
        // timeout (300 seconds unless overridden), and it is the only token passed to the process
        // call.
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutCts.Token);

        try
        {
            var (exitCode, stdout, stderr) = await _processHelper.ExecProcessAsync(
                binaryPath,
                [],
                workingDirectory,
                linkedCts.Token);

            if (exitCode != 0)
            {
                // A nonzero exit whose stderr contains "User canceled", in any letter case, is
                // reported with the permission-denied message instead of the raw output.
                if (stderr.Contains("User canceled", StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException(PERMISSION_DENIED);
                }

                // Otherwise the message carries the exit code plus whichever of stderr and stdout
                // are nonempty, e.g. "Applet process exited with code 1" followed by a Stderr
                // line.
                var errorMessage = $"Applet process exited with code {exitCode}";
                if (!string.IsNullOrEmpty(stderr))
                {
                    errorMessage += $"\nStderr: {stderr}";
                }
                if (!string.IsNullOrEmpty(stdout))
                {
                    errorMessage += $"\nStdout: {stdout}";
                }
                throw new InvalidOperationException(errorMessage);
            }
        }
        catch (OperationCanceledException) when (timeoutCts.IsCancellationRequested && !cancellationToken.IsCancellationRequested)
        {
            // Reached only when the process call ends in OperationCanceledException while the
            // timeout has fired and the caller's token has not; a caller cancellation passes
            // through unchanged.
            throw new TimeoutException($"macOS authorization dialog timed out after {timeoutSeconds} seconds.");
        }
    }

    /// <summary>
    /// Reads the code, stdout and stderr files from the bundle's MacOS folder and turns them into a
    /// SudoResult.
    /// </summary>
    internal async Task<SudoResult> ReadResultAsync(
        string appPath,
        CancellationToken cancellationToken)
    {
        var resultPath = Path.Combine(appPath, CONTENTS_DIR, "MacOS");

        // Result files are directly in MacOS/ directory: code, stdout, stderr
        var pathCode = Path.Combine(resultPath, "code");
        var pathStdout = Path.Combine(resultPath, "stdout");
        var pathStderr = Path.Combine(resultPath, "stderr");

        // No code file after the applet returned is treated as permission not granted; the stdout
        // and stderr files are read only after this check passes.
        if (!FileSystemHelper.FileSystem.File.Exists(pathCode))
        {
            throw new InvalidOperationException(PERMISSION_DENIED);
        }

        var codeText = await FileSystemHelper.FileSystem.File.ReadAllTextAsync(pathCode, cancellationToken);
        var stdout = await FileSystemHelper.FileSystem.File.ReadAllTextAsync(pathStdout, cancellationToken);
        var stderr = await FileSystemHelper.FileSystem.File.ReadAllTextAsync(pathStderr, cancellationToken);

        // The code text is trimmed before parsing, so "0\n" gives 0; unparsable text such as "abc"
        // gives ExitCode -1 with stdout kept and stderr replaced by a message quoting the trimmed
        // text.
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
