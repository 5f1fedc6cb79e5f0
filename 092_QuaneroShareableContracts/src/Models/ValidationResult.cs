namespace Quanero.Shareable.Contracts.Models;

/// <summary>
/// Outcome of a validation; ErrorMessage is set only on failure.
/// </summary>
public record ValidationResult
{
    public bool IsValid { get; init; }
    public string ErrorMessage { get; init; } = string.Empty;

    public static ValidationResult Success() => new() { IsValid = true };

    public static ValidationResult Failure(string errorMessage) => new() { IsValid = false, ErrorMessage = errorMessage };
}
