using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Models.Hls;

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;

/// <summary>
/// One page of synced variations as asset records, or the exception that stopped the call.
/// </summary>
public class SyncedVariationsResponse
{
    public SyncedVariationsResponse(IList<AssetDetails> assetDetails, int totalCount, bool hasNextPage, int cursor)
    {
        this.assetDetails = assetDetails;
        this.totalCount = totalCount;
        this.hasNextPage = hasNextPage;
        Cursor = cursor;
    }

    public SyncedVariationsResponse(Exception exception)
    {
        this.exception = exception;
    }

    public IList<AssetDetails> assetDetails { get; }
    public int totalCount { get; }
    public bool hasNextPage { get; }
    public int Cursor { get; }
    public Exception exception { get; }
}

/// <summary>
/// Download link of one font.
/// </summary>
public record FontDownloadUrlDetail(string Id, string DownloadUrl);

public class DownloadUrlResponse
{
    public DownloadUrlResponse(IList<FontDownloadUrlDetail> fontDownloadUrlDetails)
    {
        FontDownloadUrlDetails = fontDownloadUrlDetails;
    }

    public DownloadUrlResponse(Exception error)
    {
        Error = error;
    }

    public IList<FontDownloadUrlDetail> FontDownloadUrlDetails { get; }
    public Exception Error { get; }
}

/// <summary>
/// Metadata by font id; an id the server did not return has no entry.
/// </summary>
public class VariationsMetaDataResponse
{
    public VariationsMetaDataResponse(IDictionary<string, AssetDetails> metaData)
    {
        MetaData = metaData ?? new Dictionary<string, AssetDetails>();
    }

    public VariationsMetaDataResponse(Exception error)
    {
        Error = error;
        MetaData = new Dictionary<string, AssetDetails>();
    }

    public IDictionary<string, AssetDetails> MetaData { get; }
    public Exception Error { get; }
}

/// <summary>
/// Two download links are the same entry when they are for the same font id.
/// </summary>
public class FontDownloadUrlDetailEqualityComparer : IEqualityComparer<FontDownloadUrlDetail>
{
    public bool Equals(FontDownloadUrlDetail? x, FontDownloadUrlDetail? y) =>
        ReferenceEquals(x, y) || (x != null && y != null && x.Id == y.Id);

    public int GetHashCode(FontDownloadUrlDetail obj) => obj.Id?.GetHashCode() ?? 0;
}
