/*
 * Realm object, stored under the schema name PluginVersion, holding a plugin configuration version
 * copied from a PluginConfigVersion.
 */
using Realms;
using Quanero.Database.DataModal;

namespace Quanero.Database.RealmModel
{
    [MapTo("PluginVersion")]
    public partial class RealmPluginConfigVersion : IRealmObject
    {
        [PrimaryKey]
        public string? Id { get; set; }
        public string Version { get; set; }

        public RealmPluginConfigVersion(PluginConfigVersion pluginConfigVersion)
        {
            // The key is copied from the source rather than generated here.
            Id = pluginConfigVersion.Id;
            Version = pluginConfigVersion.Version;
        }
    }
}
