using System.Reflection;
using System.IO.Abstractions;
using Microsoft.Extensions.Configuration;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.ConfigHelper
{
    /// <summary>
    /// Reads JSON settings: the program's embedded "{name}.appsettings.json" and its
    /// environment-specific "{name}.appsettings.{environment}.json", then the public config file in
    /// the config folder, then the admin config file; later sources win.
    /// </summary>
    public class ConfigHelper : IConfigHelper
    {
        private readonly Func<IConfigurationBuilder> builderFactory;

        public ConfigHelper(Func<IConfigurationBuilder> builderFactory)
        {
            this.builderFactory = builderFactory;
        }

        public IConfigurationBuilder CreateBuilder() => builderFactory();

        public IDictionary<string, string> GetAdminConfig(string adminConfigPath) => ReadJsonFile(Path.Combine(adminConfigPath, "config.json"));

        public IDictionary<string, string> GetPublicConfig(string publicConfigPath) => ReadJsonFile(Path.Combine(publicConfigPath, "config.json"));

        public void LoadEmbeddedJsonConfig(IConfigurationBuilder builder, Assembly assembly, string resourceName)
        {
            LoadEmbeddedJsonConfig(builder, assembly, resourceName, new Dictionary<string, string>());
        }

        /// <summary>
        /// Each key of keysToBeReplaced found in the JSON text is replaced by its value before the
        /// text is read; a missing resource is skipped.
        /// </summary>
        public void LoadEmbeddedJsonConfig(IConfigurationBuilder builder, Assembly assembly, string resourceName, IDictionary<string, string> keysToBeReplaced)
        {
            using var stream = assembly.GetManifestResourceStream(resourceName);
            if (stream == null)
            {
                return;
            }
            using var reader = new StreamReader(stream);
            string content = reader.ReadToEnd();
            foreach (var pair in keysToBeReplaced)
            {
                content = content.Replace(pair.Key, pair.Value);
            }
            builder.AddJsonStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content)));
        }

        private IDictionary<string, string> ReadJsonFile(string path)
        {
            var builder = builderFactory();
            builder.AddJsonFile(path, optional: true);
            return builder.Build().AsEnumerable().Where(x => x.Value != null).ToDictionary(x => x.Key, x => x.Value!);
        }
    }

    public class ConfigurationFactory
    {
        private readonly IPathHelper pathHelper;
        private readonly ISystemInfo systemInfo;
        private readonly IBuildInfo buildInfo;
        private readonly IConfigHelper configHelper;
        private readonly IFileSystem fileSystem;

        public ConfigurationFactory(IPathHelper pathHelper, ISystemInfo systemInfo, IBuildInfo buildInfo, IConfigHelper configHelper, IFileSystem fileSystem)
        {
            this.pathHelper = pathHelper;
            this.systemInfo = systemInfo;
            this.buildInfo = buildInfo;
            this.configHelper = configHelper;
            this.fileSystem = fileSystem;
        }

        public IConfiguration GetConfig(string name)
        {
            var builder = new ConfigurationBuilder();
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            configHelper.LoadEmbeddedJsonConfig(builder, assembly, $"{name}.appsettings.json");
            configHelper.LoadEmbeddedJsonConfig(builder, assembly, $"{name}.appsettings.{buildInfo.Environment.ToString().ToLowerInvariant()}.json");
            builder.AddInMemoryCollection(configHelper.GetPublicConfig(pathHelper.ConfigPath)!);
            builder.AddInMemoryCollection(configHelper.GetAdminConfig(pathHelper.AdminConfigPath)!);
            builder.AddInMemoryCollection(new Dictionary<string, string?>
            {
                { "Logger:Path", pathHelper.LogPath },
                { "Logger:Platform", systemInfo.Platform.ToString() }
            });
            return builder.Build();
        }
    }
}
