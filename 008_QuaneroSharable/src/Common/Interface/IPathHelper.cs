/*
 * Read-only set of application paths: logs, application data, config, temp and admin config.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IPathHelper
{
    string LogPath { get; }
    string ApplicationDataPath { get; }
    string ConfigPath { get; }
    string TempPath { get; }
    string AdminConfigPath { get; }
}
