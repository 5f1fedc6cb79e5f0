/*
 * Converts a general validation outcome into a font validation result, attaching the caller's
 * error code and the validation's message only when validation fails.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Shareable.Contracts.Models;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

public static class FontValidationResultHelper
{
    public static FontValidationResult ToFontValidationResult(
        ValidationResult validationResult,
        FontActivationRequestErrorCode errorCode)
    {
        if (validationResult.IsValid)
        {
            return FontValidationResult.Success();
        }

        return FontValidationResult.Failure(validationResult.ErrorMessage, errorCode);
    }
}
