using Quanero.Sharable.Common.Interface;
using Microsoft.Win32;
using Serilog;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml;

namespace Quanero.Plugin.Core.Helpers
{
    public static class PluginConfigHelper
    {
        /// <summary>
        /// This function check the target path using regular expression, if a specific format found it fetches the value from registry
        /// This is needed as App Version is a dynamic value on InDesign/InCopy registry
        /// </summary>
        public static void CheckTargetPathForRegistry(Plugin plugin, Serilog.ILogger logger, IRegistryService registryService)
        {
            try
            {
                // Create a Regex  
                Regex rx = new Regex(PluginConfig.regExPattern);

                // Find match
                Match match = rx.Match(plugin.TargetPath);

                // Validate that we found a proper match in the target path
                if (match.Success && match.Groups.Count == 3)
                {
                    // Store the original key value, this is needed to check if the value is not found in registry,
                    // then no need to replace the value from default target path 
                    plugin.IsRegistryKey = true;
                    plugin.RegistryPath = plugin.TargetPath;

                    // Get the matched strings from the target path
                    // 0 index is the whole string which matched the pattern
                    // 1 index is the reg key
                    // 2 index is the value

                    // Split {0} values into hive and subKey
                    string[] registryParts = match.Groups[1].Value.Split('\\', 2);
                    
                    // This is only logged. A key without a backslash then throws at the next line,
                    // and the catch logs it.
                    if (registryParts.Length != 2)
                    {
                        logger.Error("Invalid registry key format: " + match.Groups[1].Value);
                    }
                    
                    string subKey = registryParts[1]; // e.g. "SOFTWARE\\Adobe\\InDesign"

                    // The Registry Hive we want, LocalMachine is safer than CurrentUser as CreativeSync is running as Admin, so it doesn't consider the Admin context while reading from HKCU
                    // Use Registry service to call actual Registry code, this is done to call the API with mocking and assert the registry values
                    string value = registryService.GetRegistryValue(RegistryHive.LocalMachine, subKey, match.Groups[2].Value);

                    // If value is not empty then replace the original string with actual value
                    if (!string.IsNullOrEmpty(value))
                    {
                        plugin.TargetPath = plugin.RegistryPath.Replace(match.Groups[0].Value, value);
                        plugin.AppPath = plugin.AppPath.Replace(match.Groups[0].Value, value);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Exception thrown while checking target path depend on registry. " + ex.ToString());
            }
        }

        /// <summary>
        /// Resolves from the stored RegistryPath, so CheckTargetPathForRegistry must have set it
        /// first.
        /// </summary>
        public static bool GetPathFromRegistry(Plugin plugin, Serilog.ILogger logger, IRegistryService registryService)
        {
            try
            {
                // Create a Regex  
                Regex rx = new Regex(PluginConfig.regExPattern);

                // Find match
                Match match = rx.Match(plugin.RegistryPath);

                // Validate that we found a proper match in the target path
                if (match.Success && match.Groups.Count == 3)
                {

                    var keyValueResults = registryService.GetKeyValue(Registry.LocalMachine, new string[] { match.Groups[1].Value });

                    keyValueResults.TryGetValue(match.Groups[2].Value, out string? value);

                    if (value != null)
                    {
                        plugin.TargetPath = plugin.RegistryPath.Replace(match.Groups[0].Value, value);
                        // AppPath is built from its own value, so it keeps its application path.
                        plugin.AppPath = plugin.AppPath.Replace(match.Groups[0].Value, value);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Exception thrown while getting App Path From Registry. " + ex.ToString());
            }
            return false;
        }
        /// <summary>
        /// Returns true only if the source is strictly newer. For example, "2.1" vs "2.0.5" is
        /// true. Unparsable strings return false.
        /// </summary>
        public static bool IsNewVersionAvailable(string sourceVersion, string targetVersion, Serilog.ILogger logger)
        {
            try
            {
                Version newVersion = new Version(sourceVersion);
                Version currentVersion = new Version(targetVersion);
                int result = newVersion.CompareTo(currentVersion);
                return result > 0;
            }
            catch (Exception ex)
            {
                logger.Error("Exception thrown while comparing version. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// A missing file returns defaultVersion. An unknown extension, or a read or parse failure,
        /// returns null, which never equals the default.
        /// </summary>
        public static string? GetPluginVersion(string versionPath, string defaultVersion)
        {
            string fileExtension = Path.GetExtension(versionPath).ToLower();

            // Check if the file exists
            if (!File.Exists(versionPath))
            {
                Log.Warning($"Plugin version file not found at {versionPath}");
                return defaultVersion;
            }

            return fileExtension switch
            {
                ".json" => GetPluginVersionFromJson(versionPath, defaultVersion),
                ".plist" => GetPluginVersionFromInfoPlist(versionPath, defaultVersion),
                _ => null,
            };
        }
        public static string? GetPluginVersionFromInfoPlist(string infoPlistfile, string defaultVersion)
        {
            try
            {
                XmlDocument xmlPlistFile = new XmlDocument();
                xmlPlistFile.Load(infoPlistfile);
                // Reads the string element that follows the pluginVersion key, as plist key/value
                // pairs are stored as siblings.
                XmlNode? pluginVersionNode = xmlPlistFile.SelectSingleNode("//key[text()='pluginVersion']/following-sibling::string");
                return pluginVersionNode?.InnerText ?? defaultVersion;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Exception thrown while reading plugin version info from plist info file");
            }
            return null;
        }


        public static string? GetPluginVersionFromJson(string jsonfile, string defaultVersion)
        {
            try
            {
                Log.Information("Reading plugin version info from json file " + jsonfile);
                string jsonString = File.ReadAllText(jsonfile);
                PluginVersion? pluginVersion = JsonSerializer.Deserialize<PluginVersion>(jsonString);
                return pluginVersion?.Version ?? defaultVersion;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Exception thrown while reading plugin version info from json file");
            }
            return null;
        }
    }
}
