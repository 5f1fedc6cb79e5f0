/*
 * Immutable record for one page error, with all three strings required at construction.
 */
namespace Quanero.Analytics.Contracts.Models;
public sealed record PageError
{
    public required string ErrorCode { get; init; }
    public required string ErrorMessage { get; init; }
    public required string ErrorType { get; init; }
}
