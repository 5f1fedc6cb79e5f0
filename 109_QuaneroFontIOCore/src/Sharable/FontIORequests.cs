using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.FontIO;

// Requests the font IO service receives (JSON in the Data of its FireAndForget messages) and the
// results its actors report.

namespace Quanero.Sharable.Common.IpcMessage.Request.FontIO
{
    public class ActivateFontsRequest
    {
        /// <summary>
        /// FontActivationResponse has a RequestId of the same name, which lets one answer be
        /// matched to this request.
        /// </summary>
        public ActivateFontsRequest(IList<FontOperationAsset> assets, string requestId)
        {
            Assets = assets;
            RequestId = requestId;
        }

        public IList<FontOperationAsset> Assets { get; }
        public string RequestId { get; }
    }

    /// <summary>
    /// The JSON has the same shape as ActivateFontsRequest, so only the message type tells the two
    /// apart.
    /// </summary>
    public class DeactivateFontsRequest
    {
        public DeactivateFontsRequest(IList<FontOperationAsset> assets, string requestId)
        {
            Assets = assets;
            RequestId = requestId;
        }

        public IList<FontOperationAsset> Assets { get; }
        public string RequestId { get; }
    }

    /// <summary>
    /// ExistingFonts is what the client already stored, so only changes come back.
    /// </summary>
    public class FetchInstalledFontsRequest
    {
        public FetchInstalledFontsRequest(IList<ExistingFontsItem> existingFonts)
        {
            ExistingFonts = existingFonts;
        }

        public IList<ExistingFontsItem> ExistingFonts { get; }
    }

    public class FetchFontsActivationStatusRequest
    {
        public FetchFontsActivationStatusRequest(IList<string> paths)
        {
            Paths = paths;
        }

        public IList<string> Paths { get; }
    }

    /// <summary>
    /// Deactivates every font of the product.
    /// </summary>
    public class DeactivateAllObleZoRequest
    {
    }
}

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIOActor
{
    public class FontActivationResponse
    {
        public FontActivationResponse(IList<FontActivationResponseAsset> assets, string requestId)
        {
            Assets = assets;
            RequestId = requestId;
        }

        public IList<FontActivationResponseAsset> Assets { get; }
        public string RequestId { get; }
    }

    public class DeactivateAllObleZoResponse
    {
        public DeactivateAllObleZoResponse(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }

    public class InstalledFontsResponse
    {
        /// <summary>
        /// Unlike FetchInstalledFontsInfoResponse, this has no paging flag.
        /// </summary>
        public InstalledFontsResponse(IList<FetchInstalledFontsResponseItem> installedFonts, IList<string> deletedFontPaths)
        {
            InstalledFonts = installedFonts;
            DeletedFontPaths = deletedFontPaths;
        }

        public IList<FetchInstalledFontsResponseItem> InstalledFonts { get; }
        public IList<string> DeletedFontPaths { get; }
    }
}
