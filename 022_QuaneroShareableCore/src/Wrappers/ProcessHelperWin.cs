/*
 * Runs shell commands through cmd.exe /c, takes process owners from the WMI Win32_Process GetOwner
 * method, and uses the runas verb to raise the UAC prompt for elevation. Both elevated paths go
 * through shell execution, so neither captures the child's output.
 */
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.Versioning;

namespace Quanero.Shareable.Core.Wrappers
{
    public class ProcessHelperWin : ProcessHelperBase
    {
        public ProcessHelperWin(ILoggerFactory loggerFactory)
            : base(loggerFactory.CreateLogger<ProcessHelperBase>())
        {
        }

        public override (int Code, string Std, string Error) ExecCommand(string command)
        {
            // The command is wrapped in double quotes after /c and passed as one Arguments string
            // to the base ExecProcess.
            var arguments = "/c \"" + command + "\"";
            return ExecProcess("cmd.exe", arguments);
        }

        [SupportedOSPlatform("windows")]
        public override string GetProcessOwner(int processId)
        {
            // The WMI query selects by ProcessID. When no process matches, the collection is empty
            // and an empty string is returned.
            using (var searcher = new ManagementObjectSearcher($"Select * From Win32_Process Where ProcessID = {processId}"))
            using (var objectCollection = searcher.Get())
            {
                var managementObject = objectCollection.Cast<ManagementObject>().FirstOrDefault();
                if (managementObject != null)
                {
                    var argList = new string[2];
                    // GetOwner fills the array's out parameters, user first and domain second.
                    // Only the user part is returned, so owner comparisons use the bare account
                    // name.
                    managementObject.InvokeMethod("GetOwner", argList);
                    return argList[0];
                }

                return string.Empty;
            }
        }

        [SupportedOSPlatform("windows")]
        public override void StartElevatedProcess(string filePath, string? arguments = null)
        {
            // Verb only takes effect with UseShellExecute on, which also rules out redirecting
            // output. The call blocks until the elevated process exits and ignores its exit code.
            var startInfo = new ProcessStartInfo
            {
                FileName = filePath,
                Verb = "runas",
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true
            };
            if (!string.IsNullOrEmpty(arguments))
            {
                startInfo.Arguments = arguments;
            }

            try
            {
                using var process = Process.Start(startInfo)
                    ?? throw new InvalidOperationException("Failed to start elevated process.");
                process.WaitForExit();
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223) // User denied UAC
            {
                // A declined prompt becomes an InvalidOperationException; other Win32Exceptions
                // propagate unchanged.
                throw new InvalidOperationException("User did not grant permission.");
            }
        }

        [SupportedOSPlatform("windows")]
        public override (int Code, string Std, string Error) ExecProcessElevated(
            string filePath,
            string arguments,
            string? promptText = null)
        {
            // promptText is not used on Windows. Because shell execution can't redirect output,
            // std and error come back empty on success.
            var startInfo = new ProcessStartInfo
            {
                FileName = filePath,
                Arguments = arguments,
                Verb = "runas",           // Triggers Windows UAC
                UseShellExecute = true,    // Required for runas on .NET (Core)
                CreateNoWindow = false
            };

            try
            {
                using var process = Process.Start(startInfo);
                if (process == null)
                {
                    // -1 marks that no process object was returned. The 1223 returned below reuses
                    // the native error code of a declined prompt as the exit code.
                    return (-1, "", "Failed to start elevated process");
                }
                process.WaitForExit();

                return (process.ExitCode, "", "");
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223) // User denied UAC
            {
                return (1223, "", "User declined the UAC elevation prompt");
            }
        }
    }
}
