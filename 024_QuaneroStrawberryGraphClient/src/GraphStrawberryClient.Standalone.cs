/*
 * Groups three generated query objects behind a single client type. The constructor receives each
 * query object, rejects null for any of them, and keeps them in read-only fields. The properties
 * hand back those same instances, and the class holds no other state, so the queries carry all of
 * the behaviour.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
public class GraphStrawberryClient : global::Quanero.Strawberry.GraphClient.IGraphStrawberryClient
{
    private readonly global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery _getSyncedVariationsWithCursor;
    private readonly global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery _getSyncedVariationsForThinClientWithCursor;
    private readonly global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery _getDownloadUrl;

    public GraphStrawberryClient(
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery getSyncedVariationsWithCursor,
        global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery getSyncedVariationsForThinClientWithCursor,
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery getDownloadUrl)
    {
        // Each argument is checked separately, so the exception names the first null parameter in
        // declaration order.
        _getSyncedVariationsWithCursor = getSyncedVariationsWithCursor ?? throw new global::System.ArgumentNullException(nameof(getSyncedVariationsWithCursor));
        _getSyncedVariationsForThinClientWithCursor = getSyncedVariationsForThinClientWithCursor ?? throw new global::System.ArgumentNullException(nameof(getSyncedVariationsForThinClientWithCursor));
        _getDownloadUrl = getDownloadUrl ?? throw new global::System.ArgumentNullException(nameof(getDownloadUrl));
    }

    /// <summary>
    /// The name of the client <see cref="global::Quanero.Strawberry.GraphClient.IGraphStrawberryClient" />
    /// </summary>
    public static string ClientName => "GraphStrawberryClient";

    /// <summary>
    /// Every read returns the instance stored at construction, so repeated reads yield the same
    /// query object.
    /// </summary>
    public global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsWithCursorQuery GetSyncedVariationsWithCursor => _getSyncedVariationsWithCursor;

    public global::Quanero.Strawberry.GraphClient.IGetSyncedVariationsForThinClientWithCursorQuery GetSyncedVariationsForThinClientWithCursor => _getSyncedVariationsForThinClientWithCursor;

    public global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery GetDownloadUrl => _getDownloadUrl;
}
