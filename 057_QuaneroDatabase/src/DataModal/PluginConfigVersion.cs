/*
 * Read-only pairing of an id with a version string.
 */
namespace Quanero.Database.DataModal
{
    public class PluginConfigVersion(string id, string version)
    {
        public string Id { get; } = id;
        public string Version { get; } = version;
    }
}
