/*
 * Lists the non-special Windows user profiles from WMI as name and SID pairs, and resolves SIDs
 * and profile folders for given users. A name comes from the profile folder, or from translating
 * the SID when there is no folder name. Profile paths are read from the ProfileList registry key
 * through the injected IRegistryService.
 */
using System.Management;
using System.Runtime.Versioning;
using System.Security.Principal;

using Quanero.Shareable.Contracts.Errors;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;

namespace Quanero.Shareable.Wrappers;

/// <summary>
/// Windows Implementation of Sys User Info
/// </summary>
[SupportedOSPlatform("windows")]
public sealed class SysUserInfoWin : SysUserInfoBase {
  private readonly IRegistryService _registryService;

  public SysUserInfoWin(IRegistryService registryService) {
    _registryService = registryService;
  }

  public override OsUserInfo[] GetAllUsers() {
    var users = new List<OsUserInfo>();
    using var searcher = new ManagementObjectSearcher(
        "SELECT SID, LocalPath FROM Win32_UserProfile WHERE Special=FALSE");
    using var results = searcher.Get();
    // Profiles lacking a SID, or whose name can't be derived, are skipped.
    foreach (var obj in results) {
      using (obj) {
        var sid = obj["SID"]?.ToString()?.Trim();
        if (string.IsNullOrEmpty(sid))
          continue;

        var localPath = obj["LocalPath"]?.ToString()?.Trim();
        var userName = DeriveUserNameFromProfile(sid, localPath);
        if (string.IsNullOrEmpty(userName))
          continue;

        users.Add(new OsUserInfo(userName, sid));
      }
    }

    // Removes duplicate SIDs ignoring case and keeps the first profile seen for each.
    return [.. users
      .GroupBy(u => u.Id, StringComparer.OrdinalIgnoreCase)
      .Select(g => g.First())];
  }

  private static string? DeriveUserNameFromProfile(string sid, string? localPath) {
    // C:\Users\<user>  ->  "<user>"
    if (!string.IsNullOrEmpty(localPath)) {
      // Trimming trailing separators first means "C:\Users\alice\" still yields "alice" rather
      // than an empty name.
      var folderName = Path.GetFileName(localPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
      if (!string.IsNullOrEmpty(folderName))
        return folderName;
    }

    // fall back to SID -> NTAccount, strip domain prefix if present
    try {
      var account = new SecurityIdentifier(sid)
        .Translate(typeof(NTAccount))
        .Value;        // "DOMAIN\<user>" or "MACHINE\<user>" or "BUILTIN\SYSTEM"
      var slash = account.LastIndexOf('\\');
      return slash >= 0 ? account[(slash + 1)..] : account;
    } catch (IdentityNotMappedException) {
      return null;
    } catch (ArgumentException) {
      return null;
    }
  }

  /// <summary>
  /// Looks the name up as an account on the local machine. An unknown name raises the translation
  /// exception to the caller.
  /// </summary>
  public override string GetUserId(string userName) {
    var sid = new NTAccount(Environment.MachineName, userName)
        .Translate(typeof(SecurityIdentifier))
        .Value;                 // "S‑1‑5‑21‑…"
    return sid;
  }

  public override string? GetProfilePath(OsUserInfo user) {
    if (string.IsNullOrWhiteSpace(user.Id))
      return null;
    // Builds an "HKEY_LOCAL_MACHINE\...\ProfileList\<SID>" path. A missing entry, blank data or a
    // registry error all give null.
    var key = $"{_registryService.GetSystemRegistryKey()}\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList\\{user.Id}";
    try {
      var path = _registryService.GetKeyValue(key, "ProfileImagePath");
      return string.IsNullOrWhiteSpace(path) ? null : path;
    } catch (RegistryOperationException) {
      return null;
    }
  }
}
