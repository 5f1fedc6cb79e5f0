/*
 * Immutable record of optional details about an API call and its justifications.
 */
namespace Quanero.Analytics.Contracts.Models;


public sealed record ApiDetails
{
    /// <summary>
    /// Defaults to true, so a caller that omits it reports success.
    /// </summary>
    public bool Success { get; init; } = true;
    public string? UserJustification { get; init; }
    public string? OtherJustification { get; init; }
    public string? ProcessingFor { get; init; }
}
