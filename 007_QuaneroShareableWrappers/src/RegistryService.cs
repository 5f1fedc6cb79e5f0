/*
 * Wraps the Windows registry behind IRegistryService: reads, writes and deletes string values and
 * looks up installer product codes. Most methods turn a full path such as "HKLM\SOFTWARE\X" into a
 * hive and subkey with ParseRegistryPath, then open that subkey read-only or writable.
 * Single-value calls wrap any failure in RegistryOperationException. Batch calls return a map from
 * each value name to its exception, or null on success. Lookups log a failure and return an empty
 * or null result instead of throwing.
 */
using System.Runtime.Versioning;

using Microsoft.Extensions.Logging;
using Microsoft.Win32;

using Quanero.Shareable.Contracts.Errors;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

[SupportedOSPlatform("windows")]
public class RegistryService : IRegistryService {
  private readonly ILogger<RegistryService> _logger;

  public RegistryService(ILogger<RegistryService> logger) {
    _logger = logger;
  }

  /// <summary>
  /// Passes the full path straight to Registry.GetValue, not through ParseRegistryPath. A missing
  /// key or value yields null, while a non-string value such as a DWORD fails the cast and surfaces
  /// as RegistryOperationException.
  /// </summary>
  public string? GetKeyValue(string key, string keyName) {
    try {
      return (string?)Registry.GetValue(key, keyName, null);
    } catch (Exception e) {
      throw new RegistryOperationException(e, $"Failed to get registry key {key} with key name {keyName}");
    }
  }

  /// <summary>
  /// The case-insensitive comparer matches how registry value names compare. Values that are not
  /// strings, or are empty, are left out.
  /// </summary>
  public Dictionary<string, string> GetAllKeyValuePairs(string key) {
    var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    try {
      var (root, subKeyPath) = ParseRegistryPath(key);

      using var regKey = root.OpenSubKey(subKeyPath, false);
      if (regKey == null) {
        _logger.LogWarning("Registry key not found: {Key}", key);
        return result;
      }

      foreach (var valueName in regKey.GetValueNames()) {
        var value = regKey.GetValue(valueName) as string;
        if (string.IsNullOrEmpty(value)) {
          continue;
        }

        result[valueName] = value;
      }

      return result;
    } catch (Exception ex) {
      _logger.LogError(ex, "Error reading all key-value pairs from registry key {Key}", key);
      // Returns whatever was collected before the failure, so the result can be partial.
      return result;
    }
  }

  /// <summary>
  /// Yields the root name "HKEY_CURRENT_USER", for use as a path prefix for the other methods.
  /// </summary>
  public string GetUserRegistryKey() {
    return Registry.CurrentUser.Name;
  }

  public string GetSystemRegistryKey() {
    return Registry.LocalMachine.Name;
  }

  /// <summary>
  /// Scans both the native and the WOW6432Node uninstall lists under HKLM, opened read-only. It
  /// returns the first subkey whose DisplayName equals the argument, ignoring case, and whose name
  /// is wrapped in braces, so non-MSI entries with plain names are passed over.
  /// </summary>
  public string? FindProductCodeByDisplayName(string displayName) {
    try {
      string[] uninstallPaths = [
          @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
          @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
      ];


      foreach (var path in uninstallPaths) {
        using var baseKey = Registry.LocalMachine.OpenSubKey(path);
        if (baseKey == null) {
          continue;
        }

        foreach (var subKeyName in baseKey.GetSubKeyNames()) {
          using var subKey = baseKey.OpenSubKey(subKeyName);
          if (subKey == null) {
            continue;
          }

          var name = subKey.GetValue("DisplayName") as string;
          if (name != null && name.Equals(displayName, StringComparison.OrdinalIgnoreCase) &&
            subKeyName.StartsWith('{') && subKeyName.EndsWith('}')) {
            return subKeyName;
          }
        }
      }

      return null;
    } catch (Exception ex) {
      _logger.LogWarning(ex, "Error querying registry for product code with display name: {DisplayName}", displayName);
      return null;
    }
  }

  /// <summary>
  /// A missing subkey becomes an InvalidOperationException and is then wrapped. An absent value is
  /// a no-op because DeleteValue is told not to throw.
  /// </summary>
  public void DeleteKeyValue(string key, string keyName) {
    try {
      var (root, subKeyPath) = ParseRegistryPath(key);

      using var regKey = root.OpenSubKey(subKeyPath, true) ??
        throw new InvalidOperationException($"Failed to open registry key {key}");

      regKey.DeleteValue(keyName, false);
    } catch (Exception e) {
      throw new RegistryOperationException(e, $"Failed to delete registry key {key} with key name {keyName}");
    }
  }

  /// <summary>
  /// Never throws. If the hive is unknown or the key can't be opened, every requested name maps to
  /// that same exception. A duplicate name is deleted again, but only its first outcome is kept
  /// because of TryAdd.
  /// </summary>
  public Dictionary<string, Exception?> DeleteKeyValue(string key, IEnumerable<string> keyNames) {
    try {
      var (root, subKeyPath) = ParseRegistryPath(key);

      using var regKey = root.OpenSubKey(subKeyPath, true) ??
        throw new InvalidOperationException($"Failed to open registry key {key}");

      var result = new Dictionary<string, Exception?>();
      foreach (var k in keyNames) {
        var ex = DeleteRegistryKey(regKey, k);
        result.TryAdd(k, ex);
      }

      return result;
    } catch (Exception e) {
      _logger.LogError(e, "Error deleting registry keys count {Count} from {Key}", keyNames.Count(), key);
      return PrepareErrorResponse(keyNames, e);
    }
  }

  public Dictionary<string, Exception?> DeleteKeys(string key, string pattern, bool caseSensitive = false) {
    try {
      var (root, subKeyPath) = ParseRegistryPath(key);

      using var regKey = root.OpenSubKey(subKeyPath, true) ??
        throw new InvalidOperationException($"Failed to open registry key {key}");

      // GetValueNames returns an array before any deletion starts, so deleting inside the loop
      // doesn't disturb enumeration. An invalid pattern matches nothing, leaving an empty result.
      var matchingKeyNames = regKey.GetValueNames().Where((name) => MatchPattern(name, pattern, caseSensitive));

      var result = new Dictionary<string, Exception?>();
      foreach (var k in matchingKeyNames) {
        var ex = DeleteRegistryKey(regKey, k);
        result.TryAdd(k, ex);
      }

      return result;
    } catch (Exception e) {
      throw new RegistryOperationException(e, $"Failed to delete registry keys {key} with pattern {pattern}");
    }
  }

  /// <summary>
  /// Matches the pattern against value data rather than names. Non-string data counts as "", so a
  /// pattern like ".*" also deletes DWORD and binary values. Each result keeps the matched text
  /// beside its outcome.
  /// </summary>
  public Dictionary<string, (string Value, Exception? Exception)> DeleteKeysByValues(string key, string valuePattern, bool caseSensitive = false) {
    try {
      var (root, subKeyPath) = ParseRegistryPath(key);

      using var regKey = root.OpenSubKey(subKeyPath, true) ??
        throw new InvalidOperationException($"Failed to open registry key {key}");

      var result = new Dictionary<string, (string Value, Exception? Exception)>();
      var names = regKey.GetValueNames();
      foreach (var name in names) {
        var value = regKey.GetValue(name) as string ?? string.Empty;
        if (MatchPattern(value, valuePattern, caseSensitive)) {
          var ex = DeleteRegistryKey(regKey, name);
          result.TryAdd(name, (value, ex));
        }
      }
      return result;
    } catch (Exception e) {
      throw new RegistryOperationException(e, $"Failed to delete registry keys from {key} with value pattern {valuePattern}");
    }
  }

  /// <summary>
  /// Registry.SetValue creates the key if it is absent and stores the value as a string. The
  /// exception message includes the value itself.
  /// </summary>
  public void SetKeyValue(string registryKey, string keyName, string value) {
    try {
      Registry.SetValue(registryKey, keyName, value);
    } catch (Exception e) {
      throw new RegistryOperationException(e, $"Failed to set registry key {registryKey} with key name {keyName} and value {value}");
    }
  }

  /// <summary>
  /// Unlike the single-value overload, this one opens an existing key and does not create it. An
  /// unopenable key maps every name to the same exception.
  /// </summary>
  public Dictionary<string, Exception?> SetKeyValue(string key, IDictionary<string, string> keyValuePairs) {
    var result = new Dictionary<string, Exception?>();
    try {
      var (root, subKeyPath) = ParseRegistryPath(key);

      using var regKey = root.OpenSubKey(subKeyPath, true) ??
        throw new InvalidOperationException($"Failed to open registry key {key}");

      foreach (var kvPair in keyValuePairs) {
        var ex = SetRegistryKey(regKey, kvPair.Key, kvPair.Value);
        result.Add(kvPair.Key, ex);
      }

      return result;
    } catch (Exception e) {
      _logger.LogError(e, "Error setting registry key {Key} with {Count} value pairs", key, keyValuePairs.Count);
      return PrepareErrorResponse(keyValuePairs.Keys, e);
    }
  }

  /// <summary>
  /// The one-second timeout bounds runaway patterns. A timeout or malformed pattern counts as no
  /// match and is logged.
  /// </summary>
  private bool MatchPattern(string name, string pattern, bool caseSensitive) {
    try {
      var options = caseSensitive
        ? System.Text.RegularExpressions.RegexOptions.None
        : System.Text.RegularExpressions.RegexOptions.IgnoreCase;
      return System.Text.RegularExpressions.Regex.IsMatch(name, pattern, options, TimeSpan.FromSeconds(1));
    } catch (Exception ex) {
      _logger.LogWarning(ex, "Error matching pattern {Pattern} for name {Name}", pattern, name);
      return false;
    }
  }

  private static Exception? DeleteRegistryKey(RegistryKey root, string name) {
    try {
      root.DeleteValue(name, false);
      return null;
    } catch (Exception ex) {
      return ex;
    }
  }

  private static Exception? SetRegistryKey(RegistryKey root, string keyName, string value) {
    try {
      root.SetValue(keyName, value);
      return null;
    } catch (Exception ex) {
      return ex;
    }
  }

  private static Dictionary<string, Exception?> PrepareErrorResponse(IEnumerable<string> keyNames, Exception ex) {
    var result = new Dictionary<string, Exception?>();
    foreach (var k in keyNames) {
      result.TryAdd(k, ex);
    }

    return result;
  }

  /// <summary>
  /// Splits only at the first backslash and upper-cases the hive. For example, "hklm\SOFTWARE\A\B"
  /// gives (LocalMachine, "SOFTWARE\A\B"), and a bare "HKCU" gives an empty subkey. Both short and
  /// full hive names are accepted. Anything else throws ArgumentException, which the public callers
  /// catch.
  /// </summary>
  private static (RegistryKey rootKey, string subKeyPath) ParseRegistryPath(string fullPath) {
    var parts = fullPath.Split('\\', 2);
    var hive = parts[0].ToUpperInvariant();
    var subKey = parts.Length > 1 ? parts[1] : string.Empty;

    return hive switch {
      "HKCU" or "HKEY_CURRENT_USER" => (Registry.CurrentUser, subKey),
      "HKLM" or "HKEY_LOCAL_MACHINE" => (Registry.LocalMachine, subKey),
      "HKCR" or "HKEY_CLASSES_ROOT" => (Registry.ClassesRoot, subKey),
      "HKU" or "HKEY_USERS" => (Registry.Users, subKey),
      "HKCC" or "HKEY_CURRENT_CONFIG" => (Registry.CurrentConfig, subKey),
      _ => throw new ArgumentException($"Unsupported registry hive: {hive}", nameof(fullPath)),
    };
  }
}
