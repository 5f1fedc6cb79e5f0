/*
 * Gives system and user directory paths as read-only strings for socket options.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.SocketOptions;

public interface ISocketOptions
{
    string SystemDir { get; }
    string UserDir { get; }
}
