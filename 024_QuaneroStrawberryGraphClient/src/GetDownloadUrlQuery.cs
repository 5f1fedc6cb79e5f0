/*
 * Builds and sends the GetDownloadUrl GraphQL operation through a StrawberryShake operation
 * executor. ExecuteAsync and Watch both turn a SyncedVariationsInput into an OperationRequest
 * through CreateRequest. CreateRequest formats the input under the "input" variable and stamps the
 * request with the document hash and the operation name. ExecuteAsync awaits a single result,
 * while Watch hands back the executor's observable with an optional execution strategy. The
 * explicit IOperationRequestFactory members let the executor rebuild a request from a variable
 * dictionary that has already been formatted.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.9.12.0")]
public partial class GetDownloadUrlQuery : global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery
    , global::StrawberryShake.IOperationRequestFactory
{
    private readonly global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult> _operationExecutor;
    private readonly global::StrawberryShake.Serialization.IInputValueFormatter _syncedVariationsInputFormatter;

    public GetDownloadUrlQuery(
        global::StrawberryShake.IOperationExecutor<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult> operationExecutor,
        global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
    {
        // A null executor throws here, but serializerResolver is used on the next line without a
        // null check.
        _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));
        // The formatter is looked up once by its GraphQL input type name and reused by every later
        // FormatInput call.
        _syncedVariationsInputFormatter = serializerResolver.GetInputValueFormatter("SyncedVariationsInput");
        _getDownloadUrlInputFormatter = serializerResolver.GetInputValueFormatter("GetDownloadUrlInput");
    }

    /// <inheritdoc />
    global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType { get; } =
        typeof(global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult);

    /// <inheritdoc cref="global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery.ExecuteAsync(Quanero.Strawberry.GraphClient.SyncedVariationsInput, System.Threading.CancellationToken)" />
    public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>> ExecuteAsync(
        global::Quanero.Strawberry.GraphClient.SyncedVariationsInput input,
        global::System.Threading.CancellationToken cancellationToken = default)
    {
        var request = CreateRequest(input);
        // ConfigureAwait(false) keeps the continuation off any captured synchronization context,
        // so callers that block on the task do not deadlock on that context.
        return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
    }

    /// <inheritdoc cref="global::Quanero.Strawberry.GraphClient.IGetDownloadUrlQuery.Watch(Quanero.Strawberry.GraphClient.SyncedVariationsInput, global::StrawberryShake.ExecutionStrategy?)" />
    public global::System.IObservable<global::StrawberryShake.IOperationResult<global::Quanero.Strawberry.GraphClient.IGetDownloadUrlResult>> Watch(
        global::Quanero.Strawberry.GraphClient.SyncedVariationsInput input,
        global::StrawberryShake.ExecutionStrategy? strategy = default)
    {
        var request = CreateRequest(input);
        // The strategy is passed through unchanged, including null, so the executor alone decides
        // how a null strategy behaves.
        return _operationExecutor.Watch(request, strategy);
    }

    private global::StrawberryShake.OperationRequest CreateRequest(global::Quanero.Strawberry.GraphClient.SyncedVariationsInput input)
    {
        var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
        // The key "input" is the variable name the query document expects. Renaming it here
        // without changing the document leaves the variable unbound.
        variables.Add("input", FormatInput(input));
        return CreateRequest(variables);
    }

    private global::StrawberryShake.OperationRequest CreateRequest(
        global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
    {
        // The document hash is used as the request id, so two requests built from the same
        // document share an id whatever their variables.
        return new global::StrawberryShake.OperationRequest(
            id: GetDownloadUrlQueryDocument.Instance.Hash.Value,
            name: "GetDownloadUrl",
            document: GetDownloadUrlQueryDocument.Instance,
            variables: variables);
    }

    /// <summary>
    /// Formats the value SyncedVariationsInput to its json representation.
    /// </summary>
    /// <param name="value">
    /// The value that shell be formatted.
    /// </param>
    /// <exception cref="global::System.ArgumentException">
    /// The specified value has an invalid runtime representation.
    /// </exception>
    private object? FormatInput(global::Quanero.Strawberry.GraphClient.SyncedVariationsInput? value)
    {
        // A null input becomes a null variable value without reaching the formatter.
        if (value is null)
        {
            return value;
        }

        return _syncedVariationsInputFormatter.Format(value);
    }

    /// <summary>
    /// This explicit implementation is reachable only through the interface. It delegates to the
    /// same dictionary overload, so requests built either way are identical.
    /// </summary>
    global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(
        global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables) =>
        CreateRequest(variables);
}
