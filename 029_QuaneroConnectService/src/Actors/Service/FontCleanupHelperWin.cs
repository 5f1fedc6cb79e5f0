/*
 * Removes font registrations that match the configured value pattern from every user's Fonts
 * registry key on Windows. For each user from GetAllUsers it builds the HKEY_USERS path from the
 * user's Id and asks the registry service to delete the matching values. It then counts the
 * removals and failures and collects the data of values it could not delete. An exception for one
 * user is logged and that user is skipped, so the other users are still processed. Only a failure
 * outside the loop, such as reading options or listing users, comes back as the exception. In
 * every other case the exception is null and the leftovers are in pathsLeft.
 */
namespace Quanero.ConnectService.Actors.Service;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Quanero.ConnectService.Abstract;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.Config;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

[SuppressMessage("Design", "CA1031:Do not catch general exception types")]
[SupportedOSPlatform("Windows")]
public sealed class FontCleanupHelperWin : IFontCleanupHelper
{
    private readonly IRegistryService _registryService;
    private readonly ISysUserInfo _sysUserInfo;
    private readonly IOptions<SyncConfig> _syncConfigOptions;
    private readonly ILogger<FontCleanupHelperWin> _logger;

    public FontCleanupHelperWin(
        IRegistryService registryService,
        ISysUserInfo sysUserInfo,
        IOptions<SyncConfig> syncConfigOptions,
        ILogger<FontCleanupHelperWin> logger)
    {
        _registryService = registryService;
        _sysUserInfo = sysUserInfo;
        _syncConfigOptions = syncConfigOptions;
        _logger = logger;
    }

    public (Exception? exception, List<string> pathsLeft) UnregisterFontsForAllUsers()
    {
        try
        {
            var fontPathPattern = _syncConfigOptions.Value.VallaniaFontPathPattern;
            _logger.LogInformation(
                "Font uninstall registry cleanup: using value pattern {FontPathPattern}",
                fontPathPattern);

            var users = _sysUserInfo.GetAllUsers();
            var pathsLeft = new List<string>();

            foreach (var user in users)
            {
                try
                {
                    // The user's Id is the subkey directly under HKEY_USERS, so each user's own
                    // Fonts key is reached without loading per-user configuration.
                    var fontRegistrySubKey = $@"HKEY_USERS\{user.Id}\Software\Microsoft\Windows NT\CurrentVersion\Fonts";
                    _logger.LogInformation(
                        "Font registry cleanup for user {UserName} (id {UserId}): path {RegistryPath}, pattern {FontPathPattern}",
                        user.UserName,
                        user.Id,
                        fontRegistrySubKey,
                        fontPathPattern);

                    // The result holds an entry for every matching value, successful or not. Each
                    // entry maps the value name to its data and to the exception from its
                    // deletion, which is null when it succeeded.
                    var deleted = _registryService.DeleteKeysByValues(fontRegistrySubKey, fontPathPattern);
                    var removed = 0;
                    var failed = 0;
                    // The counts cover all entries, so removed plus failed equals the number of
                    // matches. For example, 3 matches with one failure give 2 removed and 1
                    // failed.
                    foreach (var (valueName, (regVal, exception)) in deleted)
                    {
                        if (exception is null)
                        {
                            removed++;
                            _logger.LogDebug(
                                "Removed font registry entry {KeyName} (value: {Value}) under {RegistryPath}",
                                valueName,
                                regVal,
                                fontRegistrySubKey);
                        }
                        else
                        {
                            failed++;
                            _logger.LogWarning(
                                exception,
                                "Failed to remove font registry entry {KeyName} (value: {Value}) under {RegistryPath}",
                                valueName,
                                regVal,
                                fontRegistrySubKey);
                        }
                    }

                    _logger.LogInformation(
                        "Font registry cleanup finished for user {UserName}: {Removed} removed, {Failed} failed at {RegistryPath}",
                        user.UserName,
                        removed,
                        failed,
                        fontRegistrySubKey);

                    // Only the data of entries with a non-null exception is kept. In the example
                    // of 3 matches and 1 failure, a single font path is added for this user.
                    pathsLeft.AddRange(deleted.Values.Where(r => r.Item2 is not null).Select(r => r.Item1));
                }
                catch (Exception regEx)
                {
                    // A user whose lookup or deletion throws contributes nothing to pathsLeft,
                    // because AddRange is never reached for that user.
                    _logger.LogWarning(regEx, "Font registry cleanup skipped for user {UserName} (id {UserId})", user.UserName, user.Id);
                }
            }

            // A null exception does not mean everything was removed, so callers must also check
            // whether pathsLeft is empty.
            return (null, pathsLeft);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Font uninstall registry cleanup failed");
            return (ex, []);
        }
    }
}
