/*
 * Defines the JSON shapes sent for asset list responses. Each response holds either an error with
 * a name and message, or one page of asset details with a total count, a page number and a
 * next-page flag.
 */
using System.Collections.Immutable;
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.Client.Messages.Response;

public class Error
{
    public string Name { get; }
    public string Message { get; }
    public Error(string name, string message)
    {
        Name = name;
        Message = message;
    }
}

public class Assets
{
    public int TotalCount { get; }
    public int PageNo { get; }
    public bool IsNextPageAvailable { get; }
    public ImmutableList<AssetDetails> Items { get; }

    public Assets(IList<AssetDetails> assetDetails, int totalCount, int pageNo, bool isNextPageAvailable)
    {
        // Each item comes from that asset's DeepCopy, called with its own UserId, and the
        // resulting list is immutable.
        Items = assetDetails.Select(asset => asset.DeepCopy(asset.UserId)).ToImmutableList();
        TotalCount = totalCount;
        PageNo = pageNo;
        IsNextPageAvailable = isNextPageAvailable;
    }
}

public class AssetListResponseData
{
    public Error? Error { get; }
    public Assets? Assets { get; }

    /// <summary>
    /// Each constructor fills only one side and leaves the other null, so a response is either a
    /// page or an error.
    /// </summary>
    public AssetListResponseData(IList<AssetDetails> assetDetails, int totalCount, int pageNo, bool isNextPageAvailable)
    {
        Assets = new Assets(assetDetails, totalCount, pageNo, isNextPageAvailable);
    }

    public AssetListResponseData(string errorName, string errorMessage)
    {
        Error = new Error(errorName, errorMessage);
    }
}
