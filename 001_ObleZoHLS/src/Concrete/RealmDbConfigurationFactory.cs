using System.IO.Abstractions;
using ObleZo.HLS.Abstract;
using ObleZo.HLS.Enums;
using Realms;

namespace ObleZo.HLS.Concrete
{
    /// <summary>
    /// Realm files of the service. The version, plug-in version and setup databases describe the
    /// installation and sit in the common database folder; the user's records (CRUD, audit) sit in
    /// the default one.
    /// </summary>
    public class RealmDbConfigurationFactory : IRealmDbConfigurationFactory
    {
        private readonly IFileSystem fileSystem;
        private readonly IHLSPathHelper pathHelper;

        public RealmDbConfigurationFactory(IFileSystem fileSystem, IHLSPathHelper pathHelper)
        {
            this.fileSystem = fileSystem;
            this.pathHelper = pathHelper;
        }

        public RealmConfiguration GetVersionDbConfig() => GetConfig(DatabaseTypes.COMMON, "version.realm");

        public RealmConfiguration GetPluginVersionDbConfig() => GetConfig(DatabaseTypes.COMMON, "pluginversion.realm");

        public RealmConfiguration GetAuditDbConfig() => GetConfig(DatabaseTypes.DEFAULT, "audit.realm");

        public RealmConfiguration GetCrudDbConfig() => GetConfig(DatabaseTypes.DEFAULT, "crud.realm");

        public RealmConfiguration GetSetupDbConfig() => GetConfig(DatabaseTypes.COMMON, "setup.realm");

        private RealmConfiguration GetConfig(DatabaseTypes databaseType, string fileName)
        {
            var folder = databaseType == DatabaseTypes.COMMON ? pathHelper.CommonDatabasePath : pathHelper.DatabasePath;
            fileSystem.Directory.CreateDirectory(folder);
            return new RealmConfiguration(fileSystem.Path.Combine(folder, fileName));
        }
    }
}
