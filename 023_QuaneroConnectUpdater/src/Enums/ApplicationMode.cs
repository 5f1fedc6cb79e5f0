/*
 * Two modes: checking for an update, or installing one.
 */
namespace Quanero.ConnectUpdater.Enums;

public enum ApplicationMode
{
    CheckUpdate,
    InstallUpdate,
}
