// Replaces the StrawberryShake package (transport-neutral execution: connection, response,
// result builder, result patcher, store-less operation executor), written from the calls in
// 024_QuaneroStrawberryGraphClient.
#nullable enable
using System.Runtime.CompilerServices;
using System.Text.Json;
using StrawberryShake.Json;

namespace StrawberryShake;

public sealed class Response<TBody> where TBody : class
{
    public Response(TBody? body, Exception? exception, bool isPatch = false, bool hasNext = false)
    {
        Body = body;
        Exception = exception;
        IsPatch = isPatch;
        HasNext = hasNext;
    }

    public TBody? Body { get; }

    public Exception? Exception { get; }

    public bool IsPatch { get; }

    public bool HasNext { get; }
}

public interface IConnection<TBody> where TBody : class
{
    IAsyncEnumerable<Response<TBody>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default);
}

public interface IResultPatcher<TBody> where TBody : class
{
    void SetResponse(Response<TBody> response);

    Response<TBody> PatchResponse(Response<TBody> response);
}

public interface IOperationResultBuilder<TBody, TResultData>
    where TBody : class
    where TResultData : class
{
    IOperationResult<TResultData> Build(Response<TBody> response);
}

/// <summary>
/// Turns a GraphQL JSON response into a typed result: "data" goes through the generated
/// <see cref="BuildData"/> and <see cref="ResultDataFactory"/>, "errors" become client errors.
/// </summary>
public abstract class OperationResultBuilder<TResultData> : IOperationResultBuilder<JsonDocument, TResultData>
    where TResultData : class
{
    protected abstract IOperationResultDataFactory<TResultData> ResultDataFactory { get; }

    protected abstract IOperationResultDataInfo BuildData(JsonElement obj);

    public IOperationResult<TResultData> Build(Response<JsonDocument> response)
    {
        TResultData? data = null;
        IOperationResultDataInfo? dataInfo = null;
        var errors = new List<IClientError>();
        Dictionary<string, object?>? extensions = null;

        try
        {
            if (response.Body is { } body && body.RootElement.ValueKind == JsonValueKind.Object)
            {
                var root = body.RootElement;

                if (root.TryGetProperty("errors", out var errorsProp) && errorsProp.ValueKind == JsonValueKind.Array)
                {
                    foreach (var error in errorsProp.EnumerateArray())
                    {
                        errors.Add(ParseError(error));
                    }
                }

                if (root.TryGetProperty("data", out var dataProp) && dataProp.ValueKind == JsonValueKind.Object)
                {
                    dataInfo = BuildData(dataProp);
                    data = ResultDataFactory.Create(dataInfo);
                }

                if (root.TryGetProperty("extensions", out var extProp) && extProp.ValueKind == JsonValueKind.Object)
                {
                    extensions = JsonValueReader.ReadObject(extProp);
                }
            }
        }
        catch (Exception ex) when (errors.Count == 0)
        {
            errors.Add(new ClientError(ex.Message, exception: ex));
        }
        catch (Exception)
        {
            // Data that cannot be read next to the server's errors (a null for a field it failed
            // to resolve): the server's errors are the result's errors.
        }

        if (response.Exception is { } exception && errors.Count == 0)
        {
            string? code = exception is HttpRequestException { StatusCode: { } status } ? status.ToString() : null;
            errors.Add(new ClientError(exception.Message, code, exception: exception));
        }

        return new OperationResult<TResultData>(data, dataInfo, ResultDataFactory, errors, extensions);
    }

    private static IClientError ParseError(JsonElement error)
    {
        string message = error.TryGetProperty("message", out var m) && m.ValueKind == JsonValueKind.String
            ? m.GetString()!
            : "Unknown error";

        Dictionary<string, object?>? extensions = null;
        string? code = null;
        if (error.TryGetProperty("extensions", out var ext) && ext.ValueKind == JsonValueKind.Object)
        {
            extensions = JsonValueReader.ReadObject(ext);
            if (ext.TryGetProperty("code", out var c))
            {
                code = c.ValueKind == JsonValueKind.String ? c.GetString() : c.GetRawText();
            }
        }

        if (code is null && error.TryGetProperty("code", out var topCode) && topCode.ValueKind == JsonValueKind.String)
        {
            code = topCode.GetString();
        }

        List<object>? path = null;
        if (error.TryGetProperty("path", out var p) && p.ValueKind == JsonValueKind.Array)
        {
            path = new List<object>();
            foreach (var segment in p.EnumerateArray())
            {
                path.Add(segment.ValueKind == JsonValueKind.Number ? segment.GetInt32() : (object)(segment.GetString() ?? string.Empty));
            }
        }

        return new ClientError(message, code, path, extensions: extensions);
    }
}

public interface IOperationExecutor<TResultData> where TResultData : class
{
    Task<IOperationResult<TResultData>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default);

    IObservable<IOperationResult<TResultData>> Watch(OperationRequest request, ExecutionStrategy? strategy = null);
}

/// <summary>
/// Executes operations straight over the connection; there is no entity or operation store, so
/// every strategy goes to the network.
/// </summary>
public sealed class StorelessOperationExecutor<TBody, TResultData> : IOperationExecutor<TResultData>
    where TBody : class
    where TResultData : class
{
    private readonly IConnection<TBody> _connection;
    private readonly Func<IOperationResultBuilder<TBody, TResultData>> _resultBuilder;
    private readonly Func<IResultPatcher<TBody>> _resultPatcher;

    public StorelessOperationExecutor(
        IConnection<TBody> connection,
        Func<IOperationResultBuilder<TBody, TResultData>> resultBuilder,
        Func<IResultPatcher<TBody>> resultPatcher)
    {
        _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        _resultBuilder = resultBuilder ?? throw new ArgumentNullException(nameof(resultBuilder));
        _resultPatcher = resultPatcher ?? throw new ArgumentNullException(nameof(resultPatcher));
    }

    public async Task<IOperationResult<TResultData>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default)
    {
        IOperationResult<TResultData>? result = null;
        await foreach (var item in ExecuteStreamAsync(request, cancellationToken).ConfigureAwait(false))
        {
            result = item;
        }

        return result ?? throw new InvalidOperationException("The connection returned no response.");
    }

    public IObservable<IOperationResult<TResultData>> Watch(OperationRequest request, ExecutionStrategy? strategy = null)
        => new ResultObservable(this, request);

    private async IAsyncEnumerable<IOperationResult<TResultData>> ExecuteStreamAsync(
        OperationRequest request,
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        var builder = _resultBuilder();
        var patcher = _resultPatcher();

        await foreach (var response in _connection.ExecuteAsync(request, cancellationToken).ConfigureAwait(false))
        {
            if (response.IsPatch)
            {
                yield return builder.Build(patcher.PatchResponse(response));
            }
            else
            {
                patcher.SetResponse(response);
                yield return builder.Build(response);
            }
        }
    }

    private sealed class ResultObservable(StorelessOperationExecutor<TBody, TResultData> executor, OperationRequest request)
        : IObservable<IOperationResult<TResultData>>
    {
        public IDisposable Subscribe(IObserver<IOperationResult<TResultData>> observer)
        {
            var cts = new CancellationTokenSource();
            _ = RunAsync(observer, cts.Token);
            return cts;
        }

        private async Task RunAsync(IObserver<IOperationResult<TResultData>> observer, CancellationToken token)
        {
            try
            {
                await foreach (var result in executor.ExecuteStreamAsync(request, token).ConfigureAwait(false))
                {
                    observer.OnNext(result);
                }

                observer.OnCompleted();
            }
            catch (Exception ex)
            {
                observer.OnError(ex);
            }
        }
    }
}
