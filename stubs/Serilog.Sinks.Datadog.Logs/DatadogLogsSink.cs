// Replaces the sink of the unserved NuGet package Serilog.Sinks.Datadog.Logs: posts batches of
// log events as a JSON array over HTTP to the configured intake url (batching is Serilog's own).
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Json;

namespace Serilog.Sinks.Datadog.Logs;

public sealed class DatadogLogsSink : IBatchedLogEventSink, IDisposable
{
    private readonly HttpClient _httpClient = new();
    private readonly JsonFormatter _formatter = new(renderMessage: true);
    private readonly Uri _url;
    private readonly string? _source;
    private readonly string? _service;
    private readonly string? _tags;
    private readonly string _hostname = Environment.MachineName;

    public DatadogLogsSink(string? apiKey, string? source, string? service, string[]? tags, string url)
    {
        _url = new Uri(url);
        _source = source;
        _service = service;
        _tags = tags is { Length: > 0 } ? string.Join(",", tags) : null;
        if (!string.IsNullOrEmpty(apiKey))
        {
            _httpClient.DefaultRequestHeaders.Add("DD-API-KEY", apiKey);
        }
    }

    public async Task EmitBatchAsync(IReadOnlyCollection<LogEvent> batch)
    {
        var payload = new JsonArray();
        foreach (var logEvent in batch)
        {
            using var writer = new StringWriter();
            _formatter.Format(logEvent, writer);
            var entry = JsonNode.Parse(writer.ToString())!.AsObject();
            entry["message"] = logEvent.RenderMessage();
            entry["status"] = logEvent.Level.ToString();
            entry["ddsource"] = _source;
            entry["service"] = _service;
            entry["hostname"] = _hostname;
            entry["ddtags"] = _tags;
            payload.Add(entry);
        }

        using var content = new StringContent(payload.ToJsonString(), Encoding.UTF8, "application/json");
        using var response = await _httpClient.PostAsync(_url, content).ConfigureAwait(false);
        // A failed post throws, so Serilog's batching keeps the batch and retries it.
        response.EnsureSuccessStatusCode();
    }

    public Task OnEmptyBatchAsync() => Task.CompletedTask;

    public void Dispose() => _httpClient.Dispose();
}
