using Quanero.Download.Contracts.Models;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Download.Contracts.Interfaces;

/// <summary>
/// Takes the whole request, so one rule can span several fields, such as checksum and algorithm
/// together.
/// </summary>
public interface IDownloadInputValidator
{
    /// <summary>
    ///     Validates the provided input parameters,
    /// </summary>
    /// <param name="request">
    ///     The DownloadRequest object containing the input parameters to validate.
    /// </param>
    /// <returns>
    ///     Result of the validation, indicating whether it is error-free or determine specific validation errors to address.
    /// </returns>
    ValidationResult ValidateInput(DownloadRequest request);
}
