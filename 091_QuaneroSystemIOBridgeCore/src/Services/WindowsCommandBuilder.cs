/*
 * Produces CMD script text for copying files, deleting them, or deleting them and scheduling any
 * leftovers through the RunOnce registry key. Each item gets its own block, and blocks are joined
 * by line breaks. Every path first goes through NormalizeWindowsPath, which strips double quotes
 * and adds the long path prefix when needed, before it is wrapped in quotes. The builder keeps no
 * state. The delete script echoes a status line carrying each item's index, and the reboot script
 * can end with a forced restart.
 */
using System.Globalization;
using System.Text;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;

namespace Quanero.SystemIOBridge.Core.Services;

/// <summary>
/// Builds Windows-specific batch commands for file system operations.
/// Uses CMD syntax with proper quoting and error handling.
/// </summary>
public class WindowsCommandBuilder : ICommandBuilder
{
    public string BuildCopyCommand(List<CopyItem> items)
    {
        // The sum is only a starting capacity, and the StringBuilder grows if the text runs
        // longer. For a 20-character source, a 30-character destination and a 20-character parent
        // folder, the item adds 40 + 60 + 60 + 100 = 260. An empty list gives 0 - 4 + 100 = 96 and
        // an empty script.
        var estimatedSize = items.Sum(item =>
        {
            var destinationDir = Path.GetDirectoryName(item.Destination);
            var mkdirSize = !string.IsNullOrEmpty(destinationDir) ? destinationDir.Length + 40 : 0;
            return item.Source.Length * 2 + item.Destination.Length * 2 + mkdirSize + 100;
        }) + ((items.Count - 1) * 4) + 100;

        var sb = new StringBuilder(estimatedSize);

        for (var i = 0; i < items.Count; i++)
        {
            if (i > 0)
            {
                sb.AppendLine();
            }

            var source = NormalizeWindowsPath(items[i].Source);
            var destination = NormalizeWindowsPath(items[i].Destination);

            // The parent folder is taken from the raw destination and normalized separately. The
            // mkdir line is written only when a parent exists, so a bare file name gets none.
            var destinationDir = Path.GetDirectoryName(items[i].Destination);
            if (!string.IsNullOrEmpty(destinationDir))
            {
                var normalizedDestDir = NormalizeWindowsPath(destinationDir);
                sb.AppendLine(CultureInfo.InvariantCulture, $"if not exist \"{normalizedDestDir}\" mkdir \"{normalizedDestDir}\"");
            }

            var overwriteFlag = items[i].Overwrite ? " /Y" : "";
            // A trailing \* exists only when the source is a directory. Directories therefore go
            // to xcopy, with /E for subfolders including empty ones, /I to treat the target as a
            // folder, /H for hidden and system files and /K to keep attributes. Files go to copy.
            // /Y is added to either command only when Overwrite is set.
            sb.Append(CultureInfo.InvariantCulture, $"if exist \"{source}\\*\" (xcopy \"{source}\" \"{destination}\" /E /I{overwriteFlag} /H /K) else (copy{overwriteFlag} \"{source}\" \"{destination}\")");
        }

        return sb.ToString();
    }

    public string BuildDeleteCommand(List<DeleteItem> items)
    {
        var estimatedSize = items.Sum(item =>
        {
            var pathThrice = item.Path.Length * 3;
            return pathThrice + 160;
        }) + ((items.Count - 1) * 4) + 100;

        var sb = new StringBuilder(estimatedSize);

        for (var i = 0; i < items.Count; i++)
        {
            if (i > 0)
            {
                sb.AppendLine();
            }

            var path = NormalizeWindowsPath(items[i].Path);
            // Recursive deletes use rmdir /S /Q. Otherwise plain rmdir is used, which removes only
            // an empty directory. Files go to del /F /Q in both cases.
            if (items[i].Recursive)
            {
                sb.Append(CultureInfo.InvariantCulture, $"if exist \"{path}\\*\" (rmdir /S /Q \"{path}\") else (del /F /Q \"{path}\")");
            }
            else
            {
                sb.Append(CultureInfo.InvariantCulture, $"if exist \"{path}\\*\" (rmdir \"{path}\") else (del /F /Q \"{path}\")");
            }

            AppendDeleteStatusCheck(sb, path, i);
        }

        return sb.ToString();
    }

    private static void AppendDeleteStatusCheck(StringBuilder sb, string path, int index)
    {
        sb.AppendLine();
        // These three checks always produce exactly one line per item: failed if a directory still
        // exists, failed if a file still exists, and ok if nothing remains. The index ties each
        // line to its position in items.
        sb.Append(CultureInfo.InvariantCulture, $"if exist \"{path}\\*\" echo {ElevatedDeleteStatusParser.FailedPrefix}{index}");
        sb.AppendLine();
        sb.Append(CultureInfo.InvariantCulture, $"if not exist \"{path}\\*\" if exist \"{path}\" echo {ElevatedDeleteStatusParser.FailedPrefix}{index}");
        sb.AppendLine();
        sb.Append(CultureInfo.InvariantCulture, $"if not exist \"{path}\" echo {ElevatedDeleteStatusParser.OkPrefix}{index}");
    }

    private const string RunOnceKey = @"HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce";
    private const string RunOnceCleanupValueNamePrefix = "QuaneroCleanup";

    public string BuildMarkForDeletionOnRebootCommand(List<DeleteItem> items, bool restart = false)
    {
        ArgumentNullException.ThrowIfNull(items);
        if (items.Count == 0)
        {
            throw new ArgumentException("Items list cannot be empty", nameof(items));
        }

        var sb = new StringBuilder();

        for (var i = 0; i < items.Count; i++)
        {
            if (i > 0)
            {
                sb.AppendLine();
            }

            var item = items[i];
            var path = NormalizeWindowsPath(item.Path);
            // Each item gets its own value name, such as QuaneroCleanup0 and QuaneroCleanup1, so
            // entries in one script do not overwrite each other. The /f in reg add replaces any
            // value that already has the same name.
            var runOnceValueName = string.Create(CultureInfo.InvariantCulture, $"{RunOnceCleanupValueNamePrefix}{i}");
            AppendDeleteOrScheduleRunOnce(sb, path, item.Recursive, runOnceValueName);
        }

        if (restart)
        {
            sb.AppendLine();
            // Restarts at once (/t 0) and forces running applications to close (/f), so the
            // RunOnce commands added above get their next chance to run.
            sb.Append(@"shutdown /r /f /t 0");
        }

        return sb.ToString();
    }

    private static void AppendDeleteOrScheduleRunOnce(StringBuilder sb, string path, bool recursive, string runOnceValueName)
    {
        var quotedPath = "\"" + path + "\"";

        if (recursive)
        {
            // The delete is tried at once, with errors hidden by 2>nul. The registry entry is
            // written only if the directory still exists afterwards.
            sb.Append(CultureInfo.InvariantCulture, $"rmdir /S /Q {quotedPath} 2>nul");
            sb.AppendLine();
            sb.Append(CultureInfo.InvariantCulture, $"if exist \"{path}\\*\" ");
            // Inside the reg /d argument, the quotes around the path are written as \" so they
            // stay part of the stored command instead of ending the argument.
            var runOnceCmd = @"cmd /c rmdir /S /Q \""" + path + @"\""";
            AppendRunOnce(sb, runOnceValueName, runOnceCmd);
        }
        else
        {
            sb.Append(CultureInfo.InvariantCulture, $"if exist \"{path}\\*\" (rmdir {quotedPath} 2>nul) else (del /F /Q {quotedPath} 2>nul)");
            sb.AppendLine();
            // Scheduling happens only when a directory or file still remains at the path.
            sb.Append(CultureInfo.InvariantCulture, $"if exist \"{path}\" ");
            // The outer check limits scheduling to a path that still exists. The inner \* check
            // then picks rmdir for a directory or del for a file, mirroring the immediate attempt
            // above.
            sb.Append("( ");
            sb.Append(CultureInfo.InvariantCulture, $"if exist \"{path}\\*\" (");
            AppendRunOnce(sb, runOnceValueName, @"cmd /c rmdir \""" + path + @"\""");
            sb.Append(") else (");
            AppendRunOnce(sb, runOnceValueName, @"cmd /c del /F /Q \""" + path + @"\""");
            sb.Append(") )");
        }
    }

    private static void AppendRunOnce(StringBuilder sb, string valueName, string command)
    {
        // The command is stored as a plain REG_SZ string inside quotes, so callers must pass it
        // with its inner quotes already escaped.
        sb.Append(CultureInfo.InvariantCulture, $"reg add \"{RunOnceKey}\" /v \"{valueName}\" /t REG_SZ /d \"{command}\" /f");
    }

    private static string NormalizeWindowsPath(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return path;
        }

        // Removing double quotes stops a path from closing the quotes the builders put around it.
        path = path.Replace("\"", "");

        if (path.StartsWith(@"\\?\", StringComparison.Ordinal))
        {
            return path;
        }

        if (path.StartsWith(@"\\", StringComparison.Ordinal) && !path.StartsWith(@"\\?\", StringComparison.Ordinal))
        {
            // Long UNC paths are rewritten into the \\?\UNC\ form, so \\server\share\dir becomes
            // \\?\UNC\server\share\dir.
            if (path.Length > 260)
            {
                return @"\\?\UNC\" + path[2..];
            }
            return path;
        }

        if (path.Length > 260)
        {
            // Long local paths are made absolute before the \\?\ prefix is added, because that
            // form expects a full path.
            return @"\\?\" + Path.GetFullPath(path);
        }

        return path;
    }
}
