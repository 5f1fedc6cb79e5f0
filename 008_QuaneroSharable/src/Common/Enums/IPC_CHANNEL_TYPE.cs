/*
 * Picks the IPC transport, UDS or a named pipe; UDS is the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum IPC_CHANNEL_TYPE
    {
        UDS,
        NAMED_PIPE,
    }
}
