/*
 * Loads configuration as string dictionaries from admin and public config paths, and adds JSON
 * embedded in an assembly's resources to a Microsoft.Extensions.Configuration builder.
 */
using System.Reflection;
using System.Collections.Generic;

using Microsoft.Extensions.Configuration;

namespace Quanero.Sharable.ConfigHelper;

public interface IConfigHelper
{
    IDictionary<string, string> GetAdminConfig(string adminConfigPath);

    IDictionary<string, string> GetPublicConfig(string publicConfigPath);

    void LoadEmbeddedJsonConfig(IConfigurationBuilder builder, Assembly assembly, string resourceName);

    /// <summary>
    /// Overload that also takes keysToBeReplaced, a string-to-string map used while loading the
    /// embedded JSON.
    /// </summary>
    void LoadEmbeddedJsonConfig(IConfigurationBuilder builder, Assembly assembly, string resourceName, IDictionary<string, string> keysToBeReplaced);
}
