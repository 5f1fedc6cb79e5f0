/*
 * Supplies one read-only string, the user prefix used by named pipe options.
 */
namespace Quanero.Sharable.NamedPipeOptions;

public interface INamedPipeOptions
{
    string UserPrefix { get; }
}
