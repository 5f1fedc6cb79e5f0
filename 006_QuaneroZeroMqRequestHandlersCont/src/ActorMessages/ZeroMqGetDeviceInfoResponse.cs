/*
 * Device info reply; both identifiers are required, so every object initializer must set them.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetDeviceInfoResponse
{
    public required string DeviceId { get; init; }
    public required string UniqueId { get; init; }
}
