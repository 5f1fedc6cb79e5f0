/*
 * Supplies a RealmConfiguration per database: version, plugin version, audit, CRUD and setup.
 */
using Realms;

namespace ObleZo.HLS.Abstract
{
	public interface IRealmDbConfigurationFactory
	{
		RealmConfiguration GetVersionDbConfig();
		RealmConfiguration GetPluginVersionDbConfig();
		RealmConfiguration GetAuditDbConfig();
		RealmConfiguration GetCrudDbConfig();
		RealmConfiguration GetSetupDbConfig();
	}
}
