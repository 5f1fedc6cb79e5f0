using System.Collections.Generic;
using Quanero.Database.Contracts.Models.Hls;

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;

public class ResponseInitialiseSyncModule
{
}

public class ResponseStopSyncComplete
{
}

/// <summary>
/// A sync with the server has started.
/// </summary>
public class ResponseAssetSyncStart
{
}

/// <summary>
/// A sync with the server has ended; ErrorCode is 0 unless the server reported one.
/// </summary>
public class ResponseAssetSyncFinish
{
    public ResponseAssetSyncFinish(bool isSuccess, int errorCode)
    {
        IsSuccess = isSuccess;
        ErrorCode = errorCode;
    }

    public bool IsSuccess { get; }
    public int ErrorCode { get; }
}

/// <summary>
/// Asset records whose state was just written.
/// </summary>
public class ResponseAssetStateChange
{
    public ResponseAssetStateChange(IList<AssetDetails> assetList)
    {
        AssetList = assetList;
    }

    public IList<AssetDetails> AssetList { get; }
}

/// <summary>
/// The client's activation/deactivation requests were queued.
/// </summary>
public class FontActivationDeactivationResponse
{
}
