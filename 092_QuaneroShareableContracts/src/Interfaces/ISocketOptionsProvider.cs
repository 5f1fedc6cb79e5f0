/*
 * Exposes the socket directory paths for the per-user scope and the system scope.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface ISocketOptionsProvider
{
    string UserSocketsDir { get; }
    string SystemSocketsDir { get; }
}
