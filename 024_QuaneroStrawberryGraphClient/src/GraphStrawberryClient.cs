/*
 * Bundles three GraphQL query objects behind one client type: the constructor receives each query
 * and the properties hand back those same instances unchanged. Nothing is executed here, and the
 * client keeps no other state, so a caller picks a query through its property and works with that
 * object directly.
 */
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
public partial class GraphStrawberryClient : global::Quanero.Strawberry.GraphClient.IGraphStrawberryClient
{
    private readonly global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery _getDownloadUrl;
    private readonly global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery _getSyncedVariationsForThinClientWithCursor;
    private readonly global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery _getSyncedVariationsWithCursor;
    
    public GraphStrawberryClient(
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery getDownloadUrl, 
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery getSyncedVariationsForThinClientWithCursor, 
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery getSyncedVariationsWithCursor)
    {
        // The null checks run in field order, so if several arguments are null the exception names
        // the first one, getDownloadUrl, and no field of this instance is left half set for a
        // caller to see.
        _getDownloadUrl = getDownloadUrl ?? throw new global::System.ArgumentNullException(nameof(getDownloadUrl));
        _getSyncedVariationsForThinClientWithCursor = getSyncedVariationsForThinClientWithCursor ?? throw new global::System.ArgumentNullException(nameof(getSyncedVariationsForThinClientWithCursor));
        _getSyncedVariationsWithCursor = getSyncedVariationsWithCursor ?? throw new global::System.ArgumentNullException(nameof(getSyncedVariationsWithCursor));
    }
    
    /// <summary>
    /// Static, so it can be read without building a client; it returns a fixed string equal to the
    /// class name.
    /// </summary>
    public static string ClientName
        => "GraphStrawberryClient";

    public global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery GetDownloadUrl
        => _getDownloadUrl;

    public global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery GetSyncedVariationsForThinClientWithCursor
        => _getSyncedVariationsForThinClientWithCursor;

    public global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery GetSyncedVariationsWithCursor
        => _getSyncedVariationsWithCursor;
}
