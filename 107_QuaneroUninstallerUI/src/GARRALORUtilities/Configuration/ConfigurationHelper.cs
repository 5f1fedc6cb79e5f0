using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Microsoft.Extensions.Configuration;
using System.Reflection;

namespace Quanero.UninstallerUI.GARRALORUtilities.Configuration;

/// <summary>
/// Builds the app's settings from layered sources, where later sources override earlier ones for
/// the same key.
/// </summary>
public class ConfigurationHelper : IConfigurationHelper
{
	private readonly IBuildInfo _buildInfo;
	private readonly IApplicationPathHelper _pathHelper;
	private readonly ISystemInfo _systemInfo;

	public ConfigurationHelper(IBuildInfo buildInfo,
		IApplicationPathHelper pathHelper,
		ISystemInfo systemInfo)
	{
		_buildInfo = buildInfo;
		_pathHelper = pathHelper;
		_systemInfo = systemInfo;
	}

	/// <summary>
	///  In this we will look for all config values in this order
	/// 
	///	1. Defaults (Config/EmbeddedConfiguration.json)
	///	2. {User}/Vallania/Apps/ObvaBex/Config/config.json
	///	3. {Admin}/Vallania/Apps/ObvaBex/Config/config.json, which supplies these
	///						Heap Analytics Enabled flag
	///						Adobe Analytics Enabled flag
	///	4. log path
	/// </summary>
	public IConfiguration GetConfig()
	{
		IConfigurationBuilder builder = new ConfigurationBuilder();
		return LoadConfigInOrder(builder).Build();
	}

	private IConfigurationBuilder LoadConfigInOrder(IConfigurationBuilder configBuilder)
	{
		// Embedded JSON is built on its own first, and only its Common and platform sections are
		// added. Their keys lose the section prefix, e.g. Common:Application:Locale is read as
		// Application:Locale; top-level keys outside those sections are dropped.
		IConfiguration embedded = GetEmbeddedConfig();
		var userPath = Path.Combine(_pathHelper.GetFolder(ApplicationFolder.UserConfigs), "config.json");
		LoadConfigurationBasedOnPlatform(configBuilder, embedded);
		var logPath = Path.Combine(_pathHelper.GetFolder(ApplicationFolder.Logs), "log.log");
		// This order sets precedence: the user file overrides embedded values, the admin analytics
		// flags override the user file, and the log path overrides everything. The user file is
		// optional and skipped when missing, but a malformed one makes Build throw.
		return configBuilder
			.AddJsonFile(userPath, true)
			.AddInMemoryCollection(GetAdminConfigDict())
			.AddInMemoryCollection(new Dictionary<string, string>
			{
				{ "Logger:Path", logPath }
			});
	}

	/// <summary>
	/// Retrieves an embedded configuration by loading JSON files from embedded resources,
	/// starting with the common configuration file (EmbeddedConfiguration.json),
	/// followed by an environment-specific file (e.g., EmbeddedConfiguration.Dev.json).
	/// </summary>
	/// <returns>An IConfiguration instance containing the merged embedded configuration.</returns>
	private IConfiguration GetEmbeddedConfig()
	{
		var builder = new ConfigurationBuilder();
		var assembly = Assembly.GetExecutingAssembly();

		LoadEmbeddedJsonConfig(builder, assembly, "Quanero.UninstallerUI.EmbeddedConfiguration.json");
		// The environment file is added second so its values override the common file. For
		// example, environment Dev loads EmbeddedConfiguration.dev.json. A missing resource is
		// skipped.
		LoadEmbeddedJsonConfig(builder, assembly, $"Quanero.UninstallerUI.EmbeddedConfiguration.{_buildInfo.Environment.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture)}.json");

		return builder.Build();
	}


	private Dictionary<string, string> GetAdminConfigDict()
	{
		const string HEAP_ANALYTICS_IS_ENABLED_CONFIG_KEY = "Analytics:Heap:IsEnabled";
		const string ADOBE_ANALYTICS_IS_ENABLED_CONFIG_KEY = "Analytics:Adobe:IsEnabled";
		try
		{
			var adminConfigPath = Path.Combine(_pathHelper.GetFolder(ApplicationFolder.AdminConfigs), "config.json");
    		var tempConfigurationBuilder = new ConfigurationBuilder();
			tempConfigurationBuilder.AddJsonFile(adminConfigPath, true);
			var tempAdminConfig = tempConfigurationBuilder.Build();
			// Admin values under RemoteTracking:Analytics are republished as
			// Analytics:Heap:IsEnabled and Analytics:Adobe:IsEnabled. An absent value counts as
			// enabled, so with no admin file both become "True".
			var isHeapAnalyticsEnabled = tempAdminConfig.GetValue<bool?>("RemoteTracking:Analytics:Heap") ?? true;
			var isAdobeAnalyticsEnabled = tempAdminConfig.GetValue<bool?>("RemoteTracking:Analytics:Adobe") ?? true;
			return new Dictionary<string, string>
			{
				{ HEAP_ANALYTICS_IS_ENABLED_CONFIG_KEY, isHeapAnalyticsEnabled.ToString() },
				{ ADOBE_ANALYTICS_IS_ENABLED_CONFIG_KEY, isAdobeAnalyticsEnabled.ToString() }
			};
		}
		catch (Exception ex)
		{
			// On any failure, such as a flag that is not a boolean, no analytics keys are added
			// and values from earlier sources stand.
			Console.WriteLine($"Error while getting admin config dict: {ex.Message}");
		}
		return new Dictionary<string, string>();
	}

	/// <summary>
	/// In this we will look for all platform based configurations and both `common` and platform based config will appended
	/// common -> win/mac based
	/// </summary>
	private IConfigurationBuilder LoadConfigurationBasedOnPlatform(IConfigurationBuilder builder, IConfiguration config)
	{
		// Add common configuration first
		builder.AddConfiguration(config.GetSection("Common"));

		// Add platform-specific configuration
		switch (_systemInfo.Platform)
		{
			// Platforms other than Mac and Win get only the Common section.
			case Platform.Mac:
				builder.AddConfiguration(config.GetSection("Mac"));
				break;
			case Platform.Win:
				builder.AddConfiguration(config.GetSection("Win"));
				break;
		}
		return builder;
	}

	/// <summary>
	/// The content is copied into a new MemoryStream because the builder reads JSON streams at
	/// Build time, after this method has already disposed the resource stream.
	/// </summary>
	private static void LoadEmbeddedJsonConfig(IConfigurationBuilder builder, Assembly assembly, string resourceName)
	{
		using var stream = assembly.GetManifestResourceStream(resourceName);
		if (stream == null) return;

		using var reader = new StreamReader(stream);
		string configContent = reader.ReadToEnd();

		builder.AddJsonStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(configContent)));
	}
}
