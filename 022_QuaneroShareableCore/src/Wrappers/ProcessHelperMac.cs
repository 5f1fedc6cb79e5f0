/*
 * Runs shell commands through /bin/bash -c, performs elevation through osascript's do shell script
 * with administrator privileges, and looks up owners with ps. Name-based lookups parse ps output
 * instead of relying on the base class's Process name queries. Fire-and-forget elevated start is
 * not available and throws. The logger is created under the ProcessHelperBase category because the
 * base constructor takes that type.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Linq;
using Quanero.Shareable.Contracts;

namespace Quanero.Shareable.Core.Wrappers
{
    public class ProcessHelperMac : ProcessHelperBase
    {
        public ProcessHelperMac(ILoggerFactory loggerFactory)
            : base(loggerFactory.CreateLogger<ProcessHelperBase>())
        {
        }

        public override (int Code, string Std, string Error) ExecCommand(string command)
        {
            // The command is wrapped in double quotes inside one flat Arguments string, so bash
            // receives -c and the whole command as a single argument. For example, "id -u 'x'"
            // becomes -c "id -u 'x'", and the single quotes reach bash unchanged.
            var arguments = "-c \"" + command + "\"";
            return ExecProcess("/bin/bash", arguments);
        }

        public override void StartElevatedProcess(string filePath, string? arguments = null)
        {
            // macOS privilege elevation (e.g., osascript) is asynchronous/dialog-based.
            throw new PlatformNotSupportedException("Fire-and-forget elevated process start is not supported on macOS.");
        }

        public override (int Code, string Std, string Error) ExecProcessElevated(string filePath, string arguments, string? promptText = null)
        {
            // Backslashes are escaped before double quotes so that the backslash added for a quote
            // isn't doubled. For example, a"b\c becomes a\"b\\c inside the AppleScript string.
            var escapedFilePath = filePath.Replace("\\", "\\\\").Replace("\"", "\\\"");
            var escapedArguments = arguments.Replace("\\", "\\\\").Replace("\"", "\\\"");
            // Path and arguments are joined with one space inside the script, so the shell started
            // by do shell script does its own word splitting of both.
            var shellScript = $"do shell script \"{escapedFilePath} {escapedArguments}\" with administrator privileges";
            if (!string.IsNullOrEmpty(promptText))
            {
                var escapedPromptText = promptText.Replace("\\", "\\\\").Replace("\"", "\\\"");
                shellScript = shellScript + " with prompt \"" + escapedPromptText + "\"";
            }

            var startInfo = new ProcessStartInfo
            {
                FileName = "/usr/bin/osascript",
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            // Use ArgumentList rather than Arguments so embedded user prompt text is not
            // subject to a second argv-to-osascript parsing pass (Arguments is a flat string
            // that .NET re-splits on every backend platform; ArgumentList preserves native
            // per-backend quoting).
            startInfo.ArgumentList.Add("-e");
            startInfo.ArgumentList.Add(shellScript);

            using var process = new Process { StartInfo = startInfo };
            process.Start();
            // Stderr is read in the background while stdout is read to the end, so neither pipe
            // can fill up and stall the child. The exit code is read only after WaitForExit.
            var errTask = process.StandardError.ReadToEndAsync();
            var std = process.StandardOutput.ReadToEnd();
            var err = errTask.Result;

            process.WaitForExit();

            return (process.ExitCode, std, err);
        }

        public override string GetProcessOwner(int processId)
        {
            var processStartInfo = new ProcessStartInfo
            {
                FileName = "/bin/ps",
                Arguments = $"-o user -p {processId}",
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            using (var process = new Process { StartInfo = processStartInfo })
            {
                process.Start();
                // ps prints a USER header and then the owner, and the second line is returned.
                // When the PID does not exist only the header remains, so the result is an empty
                // string.
                var output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();

                var lines = output.Split('\n');
                if (lines.Length > 1)
                {
                    return lines[1].Trim();
                }
            }

            return string.Empty;
        }

        public override Process[] GetProcessesByName(string processName, string userName)
        {
            // PIDs come from the ps/grep pipeline in GetProcessIdsWithName. Process.GetProcessById
            // is then called for each PID, and the owner filter works as in the base class.
            var processes = GetProcessIdsWithName(processName)
                .Select(Process.GetProcessById)
                .ToArray();

            if (!string.IsNullOrEmpty(userName))
            {
                return FilterProcessesByCurrentUser(processes, userName).ToArray();
            }

            return processes;
        }

        public override System.Collections.Generic.IReadOnlyList<ProcessInfo> GetProcessesWithPath(System.Collections.Generic.IEnumerable<string> processNames)
        {
            var namesSet = new System.Collections.Generic.HashSet<string>(processNames, System.StringComparer.OrdinalIgnoreCase);
            if (namesSet.Count == 0)
            {
                return System.Array.Empty<ProcessInfo>();
            }

            // The ww flags remove the column width limit so long paths aren't cut. The non-strict
            // ExecCommand is used, so stderr text alone does not reject the listing; a nonzero
            // exit or empty output gives an empty result.
            var (exitCode, output, error) = ExecCommand("ps -axwwo pid,comm");
            if (exitCode != 0 || string.IsNullOrWhiteSpace(output))
            {
                return System.Array.Empty<ProcessInfo>();
            }

            var processes = new System.Collections.Generic.List<ProcessInfo>();
            var lines = output.Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var lineRaw in lines)
            {
                // PIDs are right-aligned with leading spaces, hence the trim before looking for
                // the first space. The header line fails the integer parse and is skipped.
                var line = lineRaw.Trim();
                // Parse: "PID COMM", where COMM is the full executable path
                var firstSpace = line.IndexOf(' ');
                if (firstSpace <= 0)
                {
                    continue;
                }

                var pidStr = line.Substring(0, firstSpace);
                if (!int.TryParse(pidStr, out int pid))
                {
                    continue;
                }

                // Everything after the first space is kept, so paths with spaces stay whole. For
                // example, "123 /Applications/Some App.app/Contents/MacOS/Some App" gives PID 123
                // and short name "Some App".
                var comm = line.Substring(firstSpace + 1).Trim();
                if (string.IsNullOrEmpty(comm))
                {
                    continue;
                }

                var lastSlash = comm.LastIndexOf('/');
                var shortName = lastSlash >= 0 ? comm.Substring(lastSlash + 1) : comm;

                if (namesSet.Contains(shortName))
                {
                    processes.Add(new ProcessInfo(pid, shortName, comm));
                }
            }

            return processes;
        }

        private System.Collections.Generic.IEnumerable<int> GetProcessIdsWithName(string processName)
        {
            // The name is escaped for use inside the single-quoted grep pattern, and a null name
            // becomes empty.
            var escapedName = (processName ?? string.Empty).Replace("'", @"'\''", StringComparison.Ordinal);
            // The pattern matches a comm ending in "/" plus the name, optionally followed by one
            // dot-extension, ignoring case. "Foo" matches ".../MacOS/Foo" and ".../Foo.app" but
            // not ".../FooBar". The name is inserted as regex text, and awk keeps only the first
            // field, the PID.
            var (exitCode, output, error) = ExecCommand("ps -axwwo pid,comm | grep -iE '/" + escapedName + @"(\.[a-zA-Z]+)?$' | awk '{print $1}'");
            if (exitCode != 0 || !string.IsNullOrEmpty(error))
            {
                return Array.Empty<int>();
            }

            // The pipeline's exit code is awk's, so a grep with no match still exits 0 with empty
            // output. That output yields one empty line, which fails the parse and is filtered out
            // through the -1 marker. The sequence is lazy.
            return output.Split('\n')
                .Select(line => line.Split(' ', 2)[0])
                .Select(id => int.TryParse(id, out int pid) ? pid : -1)
                .Where(id => id != -1);
        }
    }
}
