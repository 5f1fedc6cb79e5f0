/*
 * Runs commands through cmd.exe /c and finds the owner of a process from tasklist output on
 * Windows.
 */
using System.Collections.Generic;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.Sharable.Common.Concrete;

public class QuaneroProcessHelperWin : QuaneroProcessHelperBase {
    public override (int code, string output, string error) ExecCommand(string command) {
        return ExecProcess("cmd.exe", new List<string> { "/c", command });
    }

    /// <summary>
    /// Reads the owner's user name from tasklist's verbose listing of that process id.
    /// </summary>
    public override string GetProcessOwner(int processId) {
        var (code, output, _) = ExecProcess("tasklist.exe", new List<string> { "/v", "/fo", "csv", "/nh", "/fi", $"PID eq {processId}" });
        if (code != 0) return string.Empty;
        // Splitting the header-less CSV row on the quote-comma-quote separator puts the user name
        // at index 6. A row with fewer than seven parts, such as a message line, yields an empty
        // string.
        var columns = output.Trim().Split("\",\"");
        if (columns.Length < 7) return string.Empty;
        var owner = columns[6];
        return owner.Contains('\\') ? owner[(owner.LastIndexOf('\\') + 1)..] : owner;
    }
}
