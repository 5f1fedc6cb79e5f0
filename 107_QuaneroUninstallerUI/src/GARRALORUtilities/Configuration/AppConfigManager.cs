/*
 * Returns the locale stored under the Application:Locale key of the injected configuration, or an
 * empty string when that key is absent.
 */
using Microsoft.Extensions.Configuration;

namespace Quanero.UninstallerUI.GARRALORUtilities.Configuration;

public class AppConfigManager : IAppConfigManager
{
	private readonly IConfiguration _configurations;

	public AppConfigManager(IConfiguration configurations)
	{
		_configurations = configurations;
	}

	public string GetLocaleConfig()
	{
		return _configurations["Application:Locale"] ?? string.Empty;
	}
}
