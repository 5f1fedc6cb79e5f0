/*
 * Asynchronously fetches the identifiers held in an UpdaterContextIds.
 */
using Quanero.ConnectUpdater.Models;

namespace Quanero.ConnectUpdater.Services;
public interface IConnectIdentityService
{
    Task<UpdaterContextIds> GetContextAsync(CancellationToken cancellationToken = default);
}
