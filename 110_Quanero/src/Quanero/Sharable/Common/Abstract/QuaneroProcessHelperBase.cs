/*
 * Runs an executable with each argument passed separately and returns its exit code and the full
 * text of standard output and standard error. The platform subclasses build their shell and owner
 * lookups on top of it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Abstract;

public abstract partial class QuaneroProcessHelperBase : IQuaneroProcessHelper {
    public (int code, string output, string error) ExecProcess(
        string path,
        IList<string> args) {
        var process = new Process();
        process.StartInfo.FileName = path;
        foreach (var arg in args)
            process.StartInfo.ArgumentList.Add(arg);
        process.StartInfo.RedirectStandardOutput = true;
        process.StartInfo.RedirectStandardError = true;
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.CreateNoWindow = true;
        process.Start();
        // Standard error is drained asynchronously while standard output is read synchronously.
        // This way a child that fills one pipe can't stall waiting for the other pipe to be
        // emptied.
        var errorTask = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        var exitCode = process.ExitCode;
        var error = errorTask.Result;
        return (exitCode, output, error);
    }
}
