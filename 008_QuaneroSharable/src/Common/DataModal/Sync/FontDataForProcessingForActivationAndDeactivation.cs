using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.Common.DataModal.Sync;

/// <summary>
/// One font and what the client asked to do with it.
/// </summary>
public class FontDataForProcessingForActivationAndDeactivation
{
    public FontDataForProcessingForActivationAndDeactivation(string fontId, CLIENT_ASSET_ACTIONS processingFor)
    {
        FontId = fontId;
        ProcessingFor = processingFor;
    }

    public string FontId { get; }
    public CLIENT_ASSET_ACTIONS ProcessingFor { get; }
}
