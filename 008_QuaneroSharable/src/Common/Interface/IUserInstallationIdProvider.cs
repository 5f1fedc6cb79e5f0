/*
 * Exposes one read-only string, UserInstallationId.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IUserInstallationIdProvider
{
    string UserInstallationId { get; }
}
