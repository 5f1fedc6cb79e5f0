/*
 * Exposes a read-only installation id for the user.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface IInstallationInfo
{
    string UserInstallationId { get; }
}
