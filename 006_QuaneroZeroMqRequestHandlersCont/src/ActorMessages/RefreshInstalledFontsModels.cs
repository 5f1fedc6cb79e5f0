/*
 * Defines an empty refresh request record and its response, which has only a success flag and
 * optional error text.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqRefreshInstalledFontsRequest;

public sealed record RefreshInstalledFontsResponse
{
    public required bool Success { get; init; }
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Success results leave ErrorMessage null.
    /// </summary>
    public static RefreshInstalledFontsResponse CreateSuccess() => new()
    {
        Success = true
    };

    public static RefreshInstalledFontsResponse CreateError(string errorMessage) => new()
    {
        Success = false,
        ErrorMessage = errorMessage
    };
}
