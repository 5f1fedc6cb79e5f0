using System.Collections.Generic;

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor;

/// <summary>
/// Asks the GraphQL actor for one page of the user's synced variations after the cursor.
/// </summary>
public class GetSyncedVariationsRequest
{
    public GetSyncedVariationsRequest(bool? isActive, int version, int pageSize, int cursor, string correlationId)
    {
        IsActive = isActive;
        Version = version;
        PageSize = pageSize;
        Cursor = cursor;
        CorrelationId = correlationId;
    }

    public bool? IsActive { get; }
    public int Version { get; }
    public int PageNo { get; }
    public int PageSize { get; }
    public int Cursor { get; }
    public string CorrelationId { get; }
}

/// <summary>
/// Asks for the download links of the given fonts (font id and file hash).
/// </summary>
public class DownloadUrlRequest
{
    public DownloadUrlRequest(IList<(string fontId, string md5)> variations)
    {
        Variations = variations;
    }

    public IList<(string fontId, string md5)> Variations { get; }
}

/// <summary>
/// Asks for the metadata of the given fonts.
/// </summary>
public class GetVariationsMetaData
{
    public GetVariationsMetaData(IList<string> fontIds)
    {
        FontIds = fontIds;
    }

    public IList<string> FontIds { get; }
}
