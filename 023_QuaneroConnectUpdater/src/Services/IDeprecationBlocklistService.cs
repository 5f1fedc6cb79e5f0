/*
 * Asynchronously checks a blocklist at a given URL against a user id and a company id.
 */
namespace Quanero.ConnectUpdater.Services;

public interface IDeprecationBlocklistService
{
    Task<bool> IsUserOrCompanyBlockedAsync(
        string blocklistUrl,
        string userId,
        string companyId,
        CancellationToken cancellationToken = default);
}
