/*
 * Reads, writes and deletes Windows registry values through Microsoft.Win32. Keys are given either
 * as an open RegistryKey or as a path string, and values travel in batches as dictionaries and
 * lists.
 */
using System.Collections.Generic;

using Microsoft.Win32;

namespace Quanero.Sharable.Common.Interface;

public interface IRegistryService
{
    public void AddKeyValue(RegistryKey key, IDictionary<string, string> keyValue);
    public void AddKeyValue(string key, IDictionary<string, string> keyValue);
    public void DeleteKeyValue(RegistryKey key, IEnumerable<string> keyNames);
    public IDictionary<string, string> GetKeyValue(RegistryKey key, IEnumerable<string> keyNames);
    /// <summary>
    /// The single-name overload returns one string, while the list overloads map each requested
    /// name to its value.
    /// </summary>
    public string GetKeyValue(RegistryKey key, string keyName);
    public IDictionary<string, string> GetKeyValue(string key, IEnumerable<string> keyNames);
    public void DeleteKeyTree(string subKeyPath);
    public IList<string> GetValueNamesByKey(RegistryKey key);
    public string GetUserRegistryKey();
    public string GetSystemRegistryKey();
    /// <summary>
    /// Takes a RegistryHive plus a subkey path, unlike the overloads above that take a RegistryKey
    /// or a key string.
    /// </summary>
    public string GetRegistryValue(RegistryHive hive, string subKey, string registryValueName);
    public bool RegistryKeyExists(RegistryHive key, string subKey);
}
