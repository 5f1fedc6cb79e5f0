using System.Globalization;
using System.Text;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Builds macOS shell commands for file system operations.
/// </summary>
public class MacCommandBuilder : ICommandBuilder
{
    /// <inheritdoc />
    public string BuildCopyCommand(List<CopyItem> items)
    {
        // The capacity is only an estimate, and StringBuilder grows past it. Example: copying
        // "/a/f" to "/b/f" without overwrite gives 4 + 4 + (2 + 15) + 0 + 30 = 55, plus 0
        // separators and 50, for a total of 105.
        var sb = new StringBuilder(items.Sum(item =>
        {
            var destDir = Path.GetDirectoryName(item.Destination);
            var mkdirLen = !string.IsNullOrEmpty(destDir) ? destDir.Length + 15 : 0;
            // Overwrite adds: `rm -rf "dest" && ` prefix
            var overwriteLen = item.Overwrite ? item.Destination.Length + 10 : 0;
            return item.Source.Length + item.Destination.Length + mkdirLen + overwriteLen + 30;
        }) + (items.Count - 1) * 4 + 50);

        // Steps are joined with &&, so the first failing command stops the rest.
        for (var i = 0; i < items.Count; i++)
        {
            if (i > 0)
            {
                sb.Append(" && ");
            }

            var destDir = Path.GetDirectoryName(items[i].Destination);
            if (!string.IsNullOrEmpty(destDir))
            {
                sb.Append(CultureInfo.InvariantCulture, $"mkdir -p \"{EscapeShellPath(destDir)}\" && ");
            }

            // When overwriting, force-remove the destination before copy so that
            // read-only destinations are replaced.
            if (items[i].Overwrite)
            {
                // Removing first also makes cp -R place the source at the destination path, not
                // inside an existing destination directory.
                sb.Append(CultureInfo.InvariantCulture, $"rm -rf \"{EscapeShellPath(items[i].Destination)}\" && ");
            }

            // -n: do not overwrite existing destination (only when Overwrite=false).
            var overwriteFlag = items[i].Overwrite ? "" : " -n";
            var source = EscapeShellPath(items[i].Source);
            var destination = EscapeShellPath(items[i].Destination);
            if (items[i].Overwrite)
            {
                sb.Append(CultureInfo.InvariantCulture, $"cp -R{overwriteFlag} \"{source}\" \"{destination}\"");
            }
            else
            {
                // A trailing "/." copies a directory's contents, so an existing destination
                // directory receives them directly instead of a nested copy.
                sb.Append(CultureInfo.InvariantCulture, $"if [ -d \"{source}\" ]; then cp -R{overwriteFlag} \"{source}/.\" \"{destination}\"; else cp -R{overwriteFlag} \"{source}\" \"{destination}\"; fi");
            }
        }

        return sb.ToString();
    }

    /// <inheritdoc />
    public string BuildDeleteCommand(List<DeleteItem> items)
    {
        // An empty list yields an empty command.
        var sb = new StringBuilder(items.Sum(item => item.Path.Length + 15) + (items.Count - 1) * 4 + 30);

        for (var i = 0; i < items.Count; i++)
        {
            if (i > 0)
            {
                sb.Append(" && ");
            }

            var path = EscapeShellPath(items[i].Path);
            // Plain rm fails on directories and missing paths, which stops the chain.
            var deleteCommand = items[i].Recursive ? $"rm -rf \"{path}\"" : $"rm \"{path}\"";

            sb.Append(CultureInfo.InvariantCulture, $"{deleteCommand}");
        }

        return sb.ToString();
    }

    /// <inheritdoc />
    public string BuildMarkForDeletionOnRebootCommand(List<DeleteItem> items, bool restart = false)
    {
        throw new NotSupportedException("MarkForDeletionOnReboot is only supported on Windows.");
    }

    /// <summary>
    /// Escapes a shell path for safe use in macOS shell commands.
    /// Handles quotes, backslashes, and other special characters.
    /// </summary>
    private static string EscapeShellPath(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return path;
        }

        // Backslash is replaced first so the backslashes added for the other characters are not
        // doubled. These four characters keep a special meaning inside double quotes. Example:
        // a"b$c becomes a\"b\$c.
        return path.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("$", "\\$").Replace("`", "\\`");
    }
}
