#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// The older form of GetDownloadUrl (GetDownloadUrlQuery.cs, kept out): signed links read from
    /// getSyncedVariations for a SyncedVariationsInput. It runs through the same operation object and
    /// result as the newer getDownloadUrl form; the builder fills whichever root field came back.
    /// </summary>
    public partial class GetDownloadUrlQuery
    {
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _syncedVariationsInputFormatter;

        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>> ExecuteAsync(
            global::Quanero.Strawberry.GraphClient.SyncedVariationsInput input,
            global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>> Watch(
            global::Quanero.Strawberry.GraphClient.SyncedVariationsInput input,
            global::StrawberryShake.ExecutionStrategy? strategy = null)
        {
            var request = CreateRequest(input);
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return _operationExecutor.Watch(request, strategy);
        }

        private global::StrawberryShake.OperationRequest CreateRequest(global::Quanero.Strawberry.GraphClient.SyncedVariationsInput input)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("input", input is null ? null : _syncedVariationsInputFormatter.Format(input));
            return new global::StrawberryShake.OperationRequest(
                id: GetDownloadUrlSyncedVariationsQueryDocument.Instance.Hash.Value,
                name: "GetDownloadUrl",
                document: GetDownloadUrlSyncedVariationsQueryDocument.Instance,
                variables: variables);
        }
    }

    public partial class GetDownloadUrlResult
    {
        public GetDownloadUrlResult(IGetDownloadUrl_GetDownloadUrl? getDownloadUrl, IGetDownloadUrl_GetSyncedVariations? getSyncedVariations)
            : this(getDownloadUrl)
        {
            GetSyncedVariations = getSyncedVariations!;
        }

        public IGetDownloadUrl_GetSyncedVariations GetSyncedVariations { get; } = null!;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetSyncedVariations_VariationConnection : IGetDownloadUrl_GetSyncedVariations
    {
        public GetDownloadUrl_GetSyncedVariations_VariationConnection(global::System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetSyncedVariations_Nodes> nodes)
        {
            Nodes = nodes;
        }

        public global::System.Collections.Generic.IReadOnlyList<IGetDownloadUrl_GetSyncedVariations_Nodes> Nodes { get; }
    }

    /// <summary>
    /// One variation of the answer (Inventory/Imported, Desktop/Web alike: each carries md5 and signedUrl).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetDownloadUrl_GetSyncedVariations_Nodes_Variation : IGetDownloadUrl_GetSyncedVariations_Nodes
    {
        public GetDownloadUrl_GetSyncedVariations_Nodes_Variation(string __typename, string md5, global::System.Uri signedUrl)
        {
            this.__typename = __typename;
            Md5 = md5;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public string Md5 { get; }

        public global::System.Uri SignedUrl { get; }
    }
}
