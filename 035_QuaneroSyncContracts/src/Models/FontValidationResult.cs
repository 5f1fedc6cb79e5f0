/*
 * Extends the shared ValidationResult with a font activation error code; the factories keep
 * IsValid and ErrorCode consistent.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Sync.Contracts.Models;

public record FontValidationResult : ValidationResult
{
    public FontActivationRequestErrorCode ErrorCode { get; init; }

    /// <summary>
    /// The new modifier hides the base Success so that callers receive the derived type.
    /// </summary>
    public static new FontValidationResult Success() => new() { IsValid = true, ErrorCode = FontActivationRequestErrorCode.None };

    public static FontValidationResult Failure(string errorMessage, FontActivationRequestErrorCode errorCode) => new() { IsValid = false, ErrorMessage = errorMessage, ErrorCode = errorCode };
}
