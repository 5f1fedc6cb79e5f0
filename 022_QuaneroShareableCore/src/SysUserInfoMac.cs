/*
 * Lists and looks up local macOS user accounts by running dscl and id through the injected process
 * helper and parsing their text output. Every command goes through ExecCommandStrict, so a nonzero
 * exit or any stderr text becomes an exception. Only GetProfilePath catches that exception; it
 * logs it and returns null. Values placed inside single-quoted shell arguments are escaped first,
 * and command output is split into trimmed, non-empty lines before parsing.
 */
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Errors;
using Quanero.Shareable.Contracts.Interfaces;
using System;
using System.Collections.Generic;

namespace Quanero.Shareable.Core;

public class SysUserInfoMac : SysUserInfoBase
{
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<SysUserInfoMac> _logger;

    private const string ListUsersWithUidCommand =
        @"dscl . list /Users UniqueID";

    public SysUserInfoMac(IProcessHelper processHelper, ILogger<SysUserInfoMac> logger)
    {
        _processHelper = processHelper;
        _logger = logger;
    }

    public override OsUserInfo[] GetAllUsers()
    {
        string output = _processHelper.ExecCommandStrict(ListUsersWithUidCommand);
        var users = new List<OsUserInfo>();

        // Each dscl line holds an account name followed by its UniqueID, for example "someuser
        // 501". The UID is taken from the last token and the name from the first.
        foreach (string line in EnumerateNonEmptyLines(output))
        {
            string[] parts = SplitWhitespaceParts(line);
            if (parts.Length < 2)
            {
                continue;
            }

            string uidPart = parts[^1];
            if (!int.TryParse(uidPart, out int uid))
            {
                continue;
            }

            // Accounts with a UID below 500 are skipped, which also drops negative UIDs. "_daemon
            // 1" is left out, while "someuser 501" is kept, with its UID stored as the original
            // text "501" rather than the parsed number.
            if (uid < 500)
            {
                continue;
            }

            string userName = parts[0];
            users.Add(new OsUserInfo(userName, uidPart));
        }

        return users.ToArray();
    }

    public override string GetUserId(string userName)
    {
        // A null or blank name is appended unquoted, so bash runs id -u with no user argument. id
        // then reports the UID of the account the command runs as.
        if (string.IsNullOrWhiteSpace(userName))
        {
            return _processHelper.ExecCommandStrict("id -u " + userName);
        }

        return _processHelper.ExecCommandStrict("id -u '" + EscapeForBashSingleQuoted(userName) + "'");
    }

    public override string? GetProfilePath(OsUserInfo user)
    {
        if (string.IsNullOrWhiteSpace(user.UserName))
        {
            return null;
        }

        string escaped = EscapeForBashSingleQuoted(user.UserName.Trim());
        string cmd = "dscl . -read '/Users/" + escaped + "' NFSHomeDirectory";

        try
        {
            foreach (string line in EnumerateNonEmptyLines(_processHelper.ExecCommandStrict(cmd)))
            {
                const string marker = "NFSHomeDirectory:";
                // The marker match ignores case. A marker line with nothing after it is passed
                // over, and the first non-empty value wins, so "NFSHomeDirectory: /Users/someuser"
                // yields "/Users/someuser".
                int idx = line.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
                if (idx < 0)
                {
                    continue;
                }

                string home = line[(idx + marker.Length)..].Trim();
                if (!string.IsNullOrEmpty(home))
                {
                    return home;
                }
            }
        }
        catch (Exception ex)
        {
            // A missing user record or a dscl failure throws out of ExecCommandStrict and lands
            // here, where it becomes a warning and a null result instead of an exception.
            _logger.LogWarning(ex, "Could not read NFS home directory for user {UserName} (user record missing or dscl failure).", user.UserName);
        }

        return null;
    }

    /// <summary>Close quote, escaped single quote, reopen quote (bash-compatible usernames).</summary>
    private static string EscapeForBashSingleQuoted(string value)
        => value.Replace("'", @"'\''", StringComparison.Ordinal);

    private static IEnumerable<string> EnumerateNonEmptyLines(string output)
    {
        foreach (string part in output.Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries))
        {
            // CR and LF are both separators, so CRLF output leaves no stray empty entries. Lines
            // holding only whitespace are dropped after trimming. The sequence is produced lazily
            // as the caller iterates.
            string trimmed = part.Trim();
            if (trimmed.Length > 0)
            {
                yield return trimmed;
            }
        }
    }

    /// <summary>
    /// A null separator array splits on any run of whitespace, and empty entries are removed, so
    /// "name    501" gives exactly two parts.
    /// </summary>
    private static string[] SplitWhitespaceParts(string line)
        => line.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);
}
