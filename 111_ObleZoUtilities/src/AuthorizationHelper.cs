/*
 * Detects admin rights by running sudo non-interactively with the command true; exit code zero
 * means permission was granted.
 */
using ObleZo.Utilities.Abstract;
using System.Diagnostics;

namespace ObleZo.Utilities;

public class AuthorizationHelper : IAutorizationHelper
{
    public bool CheckAdminPermission()
    {
        var processInfo = new Process();
        processInfo.StartInfo.FileName = "/usr/bin/sudo";
        // -n makes sudo fail rather than prompt for a password, so the check never waits on input.
        processInfo.StartInfo.Arguments = "-n true";
        processInfo.StartInfo.UseShellExecute = false;
        processInfo.StartInfo.RedirectStandardOutput = true;
        processInfo.StartInfo.RedirectStandardError = true;
        processInfo.StartInfo.CreateNoWindow = true;

        processInfo.Start();

        processInfo.WaitForExit();

        return processInfo.ExitCode == 0;
    }
}
