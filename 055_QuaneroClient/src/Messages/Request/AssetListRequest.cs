/*
 * Carries the global user id for which an asset list is requested.
 */
namespace Quanero.Client.Messages.Request;

public class AssetListRequest
{
    public string GlobalUserId { get; }

    public AssetListRequest(string globalUserId)
    {
        GlobalUserId = globalUserId;
    }
}
