using System;
using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;

/// <summary>
/// Re-scans the installed fonts through FontIO. All refreshes share one Id, so refreshes queued
/// while one runs collapse into one.
/// </summary>
public class RefreshAssetLocalList
{
    public string Id { get; } = nameof(RefreshAssetLocalList);
}

/// <summary>
/// Asks for the installed fonts in pages of Size, Delay milliseconds apart.
/// </summary>
public class AssetLocalListRequest
{
    public AssetLocalListRequest(int size, int delay)
    {
        Size = size;
        Delay = delay;
    }

    public string Id { get; } = Guid.NewGuid().ToString();
    public int Size { get; }
    public int Delay { get; }
}

/// <summary>
/// The helper reported a change of the installed fonts.
/// </summary>
public class InstalledAssetStateChange
{
}

/// <summary>
/// Told by the supervisor to itself to replay the requests queued while it was busy or held.
/// </summary>
public class ResumeProcessingAfterDelay
{
}

public class ResponseLocalAssetSyncStart
{
}

public class ResponseLocalAssetSyncFinish
{
    public ResponseLocalAssetSyncFinish(bool success)
    {
        Success = success;
    }

    public bool Success { get; }
}

public class ResponseLocalAssetsError
{
    public ResponseLocalAssetsError(int code, string message)
    {
        Code = code;
        Message = message;
    }

    public int Code { get; }
    public string Message { get; }
}

public class ResponseLocalAssetsData
{
    public ResponseLocalAssetsData(IList<InstalledFontInfos> localFonts, int pageNo, int totalCount, bool nextPageAvailable)
    {
        LocalFonts = localFonts;
        PageNo = pageNo;
        TotalCount = totalCount;
        IsNextPageAvailable = nextPageAvailable;
    }

    public IList<InstalledFontInfos> LocalFonts { get; }
    public int PageNo { get; }
    public int TotalCount { get; }
    public bool IsNextPageAvailable { get; }
}

/// <summary>
/// One page of installed fonts for the client, or the error; an error ends the paging.
/// </summary>
public class ResponseLocalAssetList
{
    public ResponseLocalAssetList(ResponseLocalAssetsData assets)
    {
        Assets = assets;
    }

    public ResponseLocalAssetList(ResponseLocalAssetsError error)
    {
        Error = error;
        Assets = new ResponseLocalAssetsData(Array.Empty<InstalledFontInfos>(), 0, 0, false);
    }

    public ResponseLocalAssetsData Assets { get; }
    public ResponseLocalAssetsError Error { get; }
}
