/*
 * Exposes a read-only ApplicationMode: check for an update or install one.
 */
using Quanero.ConnectUpdater.Enums;

namespace Quanero.ConnectUpdater.Abstract;

public interface IUpdaterContextProvider
{
    ApplicationMode Mode { get; }
}
