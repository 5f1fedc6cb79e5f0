/*
 * Holds a correlation id that flows along each async call chain.
 */
namespace Quanero.HttpClient.Contracts.Constants;

public static class NetworkAsyncLocals
{
    public static AsyncLocal<string> CorrelationId { get; } = new();
}
