/*
 * Exposes three read-only path strings: one for logs, one for configuration and one for admin
 * configuration.
 */
namespace Quanero.Sharable.Common.Interface
{
    public interface IPathHelper
    {
        string LogPath { get; }

        string ConfigPath { get; }

        string AdminConfigPath { get; }
    }
}
