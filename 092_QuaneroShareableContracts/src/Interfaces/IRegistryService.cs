/*
 * Declares Windows registry reads, writes and deletes under a key path. The Windows-only attribute
 * makes the platform analyzer warn when code not limited to Windows calls these members. Batch
 * overloads return dictionaries that pair names with exceptions.
 */
using System.Runtime.Versioning;

namespace Quanero.Shareable.Contracts.Interfaces;

[SupportedOSPlatform("Windows")]
public interface IRegistryService
{
    string? GetKeyValue(string key, string keyName);
    void DeleteKeyValue(string key, string keyName);
    Dictionary<string, Exception> DeleteKeyValue(string key, IEnumerable<string> keyNames);
    /// <summary>
    /// The default false for caseSensitive makes case-insensitive matching the normal path.
    /// </summary>
    Dictionary<string, Exception> DeleteKeys(string key, string pattern, bool caseSensitive = false);
    Dictionary<string, (string Value, Exception Exception)> DeleteKeysByValues(string key, string valuePattern, bool caseSensitive = false);
    void SetKeyValue(string registryKey, string keyName, string value);
    Dictionary<string, Exception> SetKeyValue(string key, IDictionary<string, string> keyValuePairs);
    Dictionary<string, string> GetAllKeyValuePairs(string key);
    string? GetUserRegistryKey();
    string? GetSystemRegistryKey();
    string? FindProductCodeByDisplayName(string displayName);
}
