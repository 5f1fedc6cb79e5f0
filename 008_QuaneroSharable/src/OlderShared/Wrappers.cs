// The older shared classes, moved here from 067_QuaneroFontIO/src/Sharable/Wrappers.cs so that 001 and 067 share one copy.
using Akka.Actor;
using Akka.DependencyInjection;
using Microsoft.Win32;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.WrapperInterfaces;

namespace Quanero.Sharable.WrapperImplementations
{
    public class TaskWrapper : ITaskWrapper
    {
        /// <summary>
        /// Never returns false: cancellation makes Task.Delay throw TaskCanceledException instead.
        /// </summary>
        public async Task<bool> Delay(TimeSpan timeSpan, CancellationToken token)
        {
            await Task.Delay(timeSpan, token);
            return true;
        }
    }

    public class ActionActorWrapper : IActionActorWrapper
    {
        public IActorRef CreateActor(IActorRefFactory actorRefFactory, Props actorProps, string actorName)
        {
            // ActorOf throws when the parent already has a child with this name.
            return actorRefFactory.ActorOf(actorProps, actorName);
        }

        public Props CreateProps<T>(ActorSystem actorSystem) where T : ActorBase
        {
            // The actor system must have been created with a dependency resolver setup. T's
            // constructor arguments come from its service provider.
            return DependencyResolver.For(actorSystem).Props<T>();
        }
    }
}

#pragma warning disable CA1416 // The registry is used on the Windows branch only.
namespace Quanero.Sharable.Common.RegistryHelper
{
    /// <summary>
    /// String values in the Windows registry; keys given as paths are under the current user.
    /// </summary>
    public class RegistryService : IRegistryService
    {
        /// <summary>
        /// Both names hold the same path. Which hive is used depends on the caller.
        /// </summary>
        private const string UserRegistryKey = @"SOFTWARE\ObleZo";
        private const string SystemRegistryKey = @"SOFTWARE\ObleZo";

        public void AddKeyValue(RegistryKey key, IDictionary<string, string> keyValue)
        {
            foreach (var pair in keyValue)
            {
                key.SetValue(pair.Key, pair.Value);
            }
        }

        public void AddKeyValue(string key, IDictionary<string, string> keyValue)
        {
            // Opens the key for writing, or creates it when missing.
            using var registryKey = Registry.CurrentUser.CreateSubKey(key, true);
            AddKeyValue(registryKey, keyValue);
        }

        public void DeleteKeyValue(RegistryKey key, IEnumerable<string> keyNames)
        {
            foreach (var name in keyNames)
            {
                // Names that have no value are ignored.
                key.DeleteValue(name, false);
            }
        }

        public IDictionary<string, string> GetKeyValue(RegistryKey key, IEnumerable<string> keyNames)
        {
            // Missing values map to null. A name given twice makes ToDictionary throw.
            return keyNames.ToDictionary(name => name, name => key.GetValue(name)?.ToString());
        }

        public string GetKeyValue(RegistryKey key, string keyName) => key.GetValue(keyName)?.ToString();

        public IDictionary<string, string> GetKeyValue(string key, IEnumerable<string> keyNames)
        {
            using var registryKey = Registry.CurrentUser.OpenSubKey(key);
            // A missing key gives every name a null value, the same shape as when the key exists
            // without those values.
            return registryKey == null ? keyNames.ToDictionary(name => name, _ => (string)null) : GetKeyValue(registryKey, keyNames);
        }

        /// <summary>
        /// A missing key is ignored.
        /// </summary>
        public void DeleteKeyTree(string subKeyPath) => Registry.CurrentUser.DeleteSubKeyTree(subKeyPath, false);

        public IList<string> GetValueNamesByKey(RegistryKey key) => key.GetValueNames().ToList();

        public string GetUserRegistryKey() => UserRegistryKey;

        public string GetSystemRegistryKey() => SystemRegistryKey;

        public string GetRegistryValue(RegistryHive hive, string subKey, string registryValueName)
        {
            // With the default view, a 32-bit process on 64-bit Windows sees the redirected
            // registry view.
            using var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
            using var registryKey = baseKey.OpenSubKey(subKey);
            // Null when either the key or the value is missing.
            return registryKey?.GetValue(registryValueName)?.ToString();
        }

        public bool RegistryKeyExists(RegistryHive key, string subKey)
        {
            using var baseKey = RegistryKey.OpenBaseKey(key, RegistryView.Default);
            using var registryKey = baseKey.OpenSubKey(subKey);
            return registryKey != null;
        }
    }

    /// <summary>
    /// The per-user fonts key; the product's fonts are the values named ".oblezo-{fontId}".
    /// </summary>
    public class FontRegistryHelper : IFontRegistryHelper
    {
        private const string FontsKeyPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";

        /// <summary>
        /// E.g. fontId "abc" gives ".oblezo-abc".
        /// </summary>
        public string GetRegistryKeyNameById(string fontId) => ".oblezo-" + fontId;

        /// <summary>
        /// The key is open for writing and is the caller's to dispose.
        /// </summary>
        public RegistryKey GetRegistryKeyToBeModified() => Registry.CurrentUser.CreateSubKey(FontsKeyPath, true);

        public string GetRegistryKeyPathToBeModified() => FontsKeyPath;
    }
}
#pragma warning restore CA1416
