// Replaces the StrawberryShake package (operation model: documents, requests, request factories,
// results, errors), written from the calls in 024_QuaneroStrawberryGraphClient and its callers.
#nullable enable
using System.Text;

namespace StrawberryShake;

public enum ExecutionStrategy
{
    CacheFirst,
    CacheAndNetwork,
    NetworkOnly
}

public enum OperationKind
{
    Query,
    Mutation,
    Subscription
}

public readonly record struct DocumentHash(string Algorithm, string Value);

public interface IDocument
{
    OperationKind Kind { get; }

    ReadOnlySpan<byte> Body { get; }

    DocumentHash Hash { get; }
}

/// <summary>
/// One operation to send: the document, its name and the already formatted variables.
/// ContextData carries per-request transport settings (request URI, HttpClient).
/// </summary>
public sealed class OperationRequest
{
    public OperationRequest(
        string? id,
        string name,
        IDocument document,
        IReadOnlyDictionary<string, object?>? variables = null,
        ExecutionStrategy strategy = ExecutionStrategy.NetworkOnly)
    {
        Id = id;
        Name = name ?? throw new ArgumentNullException(nameof(name));
        Document = document ?? throw new ArgumentNullException(nameof(document));
        Variables = variables ?? new Dictionary<string, object?>();
        Strategy = strategy;
    }

    public string? Id { get; }

    public string Name { get; }

    public IDocument Document { get; }

    public IReadOnlyDictionary<string, object?> Variables { get; }

    public ExecutionStrategy Strategy { get; }

    public IDictionary<string, object?> ContextData { get; } = new Dictionary<string, object?>();

    /// <summary>The GraphQL text of the document.</summary>
    public string Query => Encoding.UTF8.GetString(Document.Body);
}

public interface IOperationRequestFactory
{
    Type ResultType { get; }

    OperationRequest Create(IReadOnlyDictionary<string, object?> variables);
}

public interface IClientError
{
    string Message { get; }

    string? Code { get; }

    IReadOnlyList<object>? Path { get; }

    Exception? Exception { get; }

    IReadOnlyDictionary<string, object?>? Extensions { get; }
}

public sealed class ClientError : IClientError
{
    public ClientError(
        string message,
        string? code = null,
        IReadOnlyList<object>? path = null,
        Exception? exception = null,
        IReadOnlyDictionary<string, object?>? extensions = null)
    {
        Message = message;
        Code = code;
        Path = path;
        Exception = exception;
        Extensions = extensions;
    }

    public string Message { get; }

    public string? Code { get; }

    public IReadOnlyList<object>? Path { get; }

    public Exception? Exception { get; }

    public IReadOnlyDictionary<string, object?>? Extensions { get; }

    public override string ToString() => Code is null ? Message : $"{Code}: {Message}";
}

public class GraphQLClientException : Exception
{
    public GraphQLClientException(string message)
        : this(new ClientError(message))
    {
    }

    public GraphQLClientException(params IClientError[] errors)
        : this((IReadOnlyList<IClientError>)errors)
    {
    }

    public GraphQLClientException(IReadOnlyList<IClientError> errors)
        : base(errors.Count == 1 ? errors[0].Message : "Multiple errors occurred while executing the GraphQL request.",
            errors.Select(e => e.Exception).FirstOrDefault(e => e is not null))
    {
        Errors = errors;
    }

    public IReadOnlyList<IClientError> Errors { get; }
}

public interface IOperationResultDataInfo
{
    IReadOnlyCollection<EntityId> EntityIds { get; }

    ulong Version { get; }

    IOperationResultDataInfo WithVersion(ulong version);
}

public readonly record struct EntityId(string Name, object Value);

/// <summary>This client runs without an entity store; the snapshot is only passed along.</summary>
public interface IEntityStoreSnapshot
{
}

public interface IEntityStore
{
}

public interface IOperationStore
{
}

public interface IEntityIdSerializer
{
}

public interface IStoreAccessor
{
    IOperationStore OperationStore { get; }

    IEntityStore EntityStore { get; }

    IEntityIdSerializer EntityIdSerializer { get; }
}

/// <summary>Entity data read from a response, keyed by its GraphQL type name.</summary>
public interface ITypeSystemData
{
    string __typename { get; }
}

public interface IOperationResultDataFactory
{
    Type ResultType { get; }

    object Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot? snapshot = null);
}

public interface IOperationResultDataFactory<out TResultData> : IOperationResultDataFactory
{
    new TResultData Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot? snapshot = null);
}

public interface IOperationResult
{
    object? Data { get; }

    Type DataType { get; }

    IOperationResultDataInfo? DataInfo { get; }

    object DataFactory { get; }

    IReadOnlyList<IClientError> Errors { get; }

    IReadOnlyDictionary<string, object?> Extensions { get; }

    IReadOnlyDictionary<string, object?> ContextData { get; }
}

public interface IOperationResult<out TResultData> : IOperationResult
    where TResultData : class
{
    new TResultData? Data { get; }
}

public sealed class OperationResult<TResultData> : IOperationResult<TResultData>
    where TResultData : class
{
    public OperationResult(
        TResultData? data,
        IOperationResultDataInfo? dataInfo,
        IOperationResultDataFactory<TResultData> dataFactory,
        IReadOnlyList<IClientError>? errors,
        IReadOnlyDictionary<string, object?>? extensions = null,
        IReadOnlyDictionary<string, object?>? contextData = null)
    {
        Data = data;
        DataInfo = dataInfo;
        DataFactory = dataFactory;
        Errors = errors ?? Array.Empty<IClientError>();
        Extensions = extensions ?? new Dictionary<string, object?>();
        ContextData = contextData ?? new Dictionary<string, object?>();
    }

    public TResultData? Data { get; }

    object? IOperationResult.Data => Data;

    public Type DataType => typeof(TResultData);

    public IOperationResultDataInfo? DataInfo { get; }

    public object DataFactory { get; }

    public IReadOnlyList<IClientError> Errors { get; }

    public IReadOnlyDictionary<string, object?> Extensions { get; }

    public IReadOnlyDictionary<string, object?> ContextData { get; }
}

public static class OperationResultExtensions
{
    /// <summary>Throws a <see cref="GraphQLClientException"/> carrying the result's errors, if any.</summary>
    public static void EnsureNoErrors(this IOperationResult result)
    {
        if (result is null)
        {
            throw new ArgumentNullException(nameof(result));
        }

        if (result.Errors.Count > 0)
        {
            throw new GraphQLClientException(result.Errors);
        }
    }

    public static bool IsErrorResult(this IOperationResult result) => result.Errors.Count > 0;

    public static bool IsSuccessResult(this IOperationResult result) => result.Errors.Count == 0;
}
