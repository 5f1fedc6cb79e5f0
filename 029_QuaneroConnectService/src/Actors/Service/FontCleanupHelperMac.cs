/*
 * Removes fonts that match the configured path pattern on macOS. It runs the helper executable's
 * FontIOCore UninstallAllFontsByPattern command as the user who owns /dev/console. It first
 * resolves that user's name with a shell pipeline, then gets the numeric id from ISysUserInfo. It
 * then wraps the command in launchctl asuser plus sudo -iu. Failures are logged and returned,
 * never thrown. The pathsLeft list is always empty, so callers learn about failure only through
 * the exception slot.
 */
namespace Quanero.ConnectService.Actors.Service;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.Config;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

[SuppressMessage("Design", "CA1031:Do not catch general exception types")]
[SupportedOSPlatform("MacOs")]
public sealed class FontCleanupHelperMac : IFontCleanupHelper
{
    private readonly IProcessHelper _processHelper;
    private readonly IOptions<HelperServiceConfigOptions> _helperServiceConfigOptions;
    private readonly IOptions<SyncConfig> _syncConfigOptions;
    private readonly ISysUserInfo _sysUserInfo;
    private readonly ILogger<FontCleanupHelperMac> _logger;

    public FontCleanupHelperMac(
        IProcessHelper processHelper,
        IOptions<HelperServiceConfigOptions> helperServiceConfigOptions,
        IOptions<SyncConfig> syncConfigOptions,
        ISysUserInfo sysUserInfo,
        ILogger<FontCleanupHelperMac> logger)
    {
        _processHelper = processHelper;
        _helperServiceConfigOptions = helperServiceConfigOptions;
        _syncConfigOptions = syncConfigOptions;
        _sysUserInfo = sysUserInfo;
        _logger = logger;
    }

    public (Exception? exception, List<string> pathsLeft) UnregisterFontsForAllUsers()
    {
        try
        {
            var vallaniaCliPath = _helperServiceConfigOptions.Value.ExecutablePath;
            var fontPathPattern = _syncConfigOptions.Value.VallaniaFontPathPattern;

            // macOS: run FontIOCore as the logged-in console user.
            // On macOS 13+, running font operations as root causes a communication error between processes.
            var userName = _processHelper.ExecCommandStrict("ls -l /dev/console | awk '/ / { print $3 }'");
            // The uid is needed by launchctl asuser, while sudo -iu takes the name, so both forms
            // of the console user are used.
            var userId = _sysUserInfo.GetUserId(userName);
            var vallaniaCliDir = Path.GetDirectoryName(vallaniaCliPath);
            // The command changes into the executable's directory before running it. Paths and the
            // pattern are single-quoted so that spaces in them stay part of one argument.
            var innerCmd = $"cd '{vallaniaCliDir}' && '{vallaniaCliPath}' FontIOCore UninstallAllFontsByPattern '{fontPathPattern}'";
            // The C# literal puts backslash-escaped double quotes around innerCmd, so the whole
            // inner command reaches bash -c as one argument.
            var command = $"launchctl asuser {userId} sudo -iu {userName} bash -c \\\"{innerCmd}\\\"";

            _logger.LogInformation("Font cleanup: running as console user {UserName} (uid {Uid}), command: {Command}", userName, userId, command);
            // This inner try separates a failure of the uninstall command, which is logged with
            // the user name, from failures while resolving the user or the paths, which fall to
            // the outer catch.
            try
            {
                var execResponse = _processHelper.ExecCommandStrict(command);
                _logger.LogInformation("Font cleanup completed successfully. Output: {Output}", execResponse);
                
            }
            catch (Exception unregisterEx)
            {
                _logger.LogError(unregisterEx, "Font cleanup failed for user {UserName}", userName);
                return (unregisterEx, []);
            }

            // Success returns a null exception, and the command's output is only logged.
            return (null, []);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Font cleanup failed");
            return (ex, []);
        }
    }
}
