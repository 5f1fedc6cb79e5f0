/*
 * Record pairing a service identifier with received output data, giving its base record the name
 * ProcessOutputDataReceived.
 */
namespace Quanero.Shareable.Contracts.Messages.ExternalProcess
{
    public record ProcessOutputDataReceived(string ServiceId, string Data) : ForwardMessageBase("ProcessOutputDataReceived")
    {
        public string ServiceId { get; init; } = ServiceId;
        public string Data { get; init; } = Data;
    }
}
