/*
 * Runs shell commands through bash -c and finds the owner of a process via ps on macOS.
 */
using System.Collections.Generic;
using System.IO;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.Sharable.Common.Concrete;

public class QuaneroProcessHelperMac : QuaneroProcessHelperBase {
    private readonly char[] SPLIT = {
        Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar
    };

    public override (int code, string output, string error) ExecCommand(string command) {
        return ExecProcess("/bin/bash", new List<string> { "-c", command });
    }

    /// <summary>
    /// Asks ps for the login name that owns the process.
    /// </summary>
    public override string GetProcessOwner(int processId) {
        // The empty "user=" header makes ps print only the value. A nonzero exit, such as for an
        // id with no process, yields an empty string.
        var (code, output, _) = ExecProcess("/bin/ps", new List<string> { "-o", "user=", "-p", processId.ToString() });
        return code == 0 ? output.Trim() : string.Empty;
    }
}
