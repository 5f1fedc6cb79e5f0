/*
 * Defines an empty request record for scan status and its response, which holds a success flag,
 * optional error text, a status string and elapsed milliseconds.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetLocalFontsScanStatusRequest;

public sealed record GetLocalFontsScanStatusZeroMqResponse
{
    public required bool Success { get; init; }
    public string? ErrorMessage { get; init; }

    public string? Status { get; init; }
    public double? ElapsedTimeMs { get; init; }

    /// <summary>
    /// Error results leave Status and ElapsedTimeMs null.
    /// </summary>
    public static GetLocalFontsScanStatusZeroMqResponse CreateError(string errorMessage) => new()
    {
        Success = false,
        ErrorMessage = errorMessage
    };
}
