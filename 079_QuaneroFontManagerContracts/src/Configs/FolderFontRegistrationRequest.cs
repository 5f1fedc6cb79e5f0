/*
 * Extends the base font request with the target fonts folder, which must be set at creation.
 */
namespace Quanero.FontManager.Contracts.Configs;

using Quanero.FontManager.Contracts.Enums;

public class FolderFontRegistrationRequest : FontOperationRequest
{
    public required FontRegistrationFolder RegistrationFolder { get; init; }
}
