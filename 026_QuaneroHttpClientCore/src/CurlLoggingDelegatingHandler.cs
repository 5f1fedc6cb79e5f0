using System.Diagnostics;
using HttpClientToCurl;
using HttpClientToCurl.Extensions;
using Microsoft.Extensions.Logging;
using Quanero.HttpClient.Contracts.Config;

namespace Quanero.HttpClient.Core;

/// <summary>
/// HTTP message handler that logs requests as curl commands for debugging purposes.
/// </summary>
public class CurlLoggingDelegatingHandler : DelegatingHandler
{
    private readonly ILogger<CurlLoggingDelegatingHandler> _logger;
    private readonly CurlDebugConfig _config;

    /// <summary>
    /// Sensitive headers to redact from curl command output.
    /// </summary>
    private static readonly string[] _redactedHeaders = ["Authorization", "Cookie", "x-api-key"];

    /// <summary>
    /// Initializes a new instance of the <see cref="CurlLoggingDelegatingHandler"/> class.
    /// </summary>
    /// <param name="logger">The logger instance.</param>
    /// <param name="config">The curl debug configuration.</param>
    public CurlLoggingDelegatingHandler(
        ILogger<CurlLoggingDelegatingHandler> logger,
        CurlDebugConfig config)
    {
        _logger = logger;
        _config = config;
    }

    /// <inheritdoc />
    protected override async Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // Started before the inner call, so the logged time covers every handler below this one
        // plus the network round trip.
        var stopwatch = Stopwatch.StartNew();

        try
        {
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            LogCurlCommand(request, stopwatch.Elapsed, response.IsSuccessStatusCode);
            return response;
        }
        catch (Exception)
        {
            // Exceptions are logged as failures, which LogOnFailure covers, and are then rethrown
            // with their original stack.
            LogCurlCommand(request, stopwatch.Elapsed, false);
            throw;
        }
        finally
        {
            stopwatch.Stop();
        }
    }

    /// <summary>
    /// Generates and logs the curl command representation of the request.
    /// </summary>
    /// <param name="request">The HTTP request message.</param>
    /// <param name="elapsed">The request duration.</param>
    /// <param name="isSuccess">Whether the request completed successfully.</param>
    private void LogCurlCommand(HttpRequestMessage request, TimeSpan elapsed, bool isSuccess)
    {
        if (!ShouldLogCurl(isSuccess))
        {
            return;
        }

        try
        {
            // Rendering has its own try, so a request that cannot be turned into a curl command is
            // logged at Debug and never fails the call.
            var curlCommand = request.GenerateCurlInString(request.RequestUri, curlConfig =>
            {
                // With redaction off an empty list is passed, so Authorization, Cookie and
                // x-api-key values appear verbatim in the log.
                curlConfig.RedactedHeaders = _config.RedactSensitiveHeaders ? _redactedHeaders : [];
            });

            var logLevel = isSuccess ? LogLevel.Information : LogLevel.Error;

            _logger.Log(
                logLevel,
                "[CurlDebug] {CurlCommand} | Time: {Elapsed}ms | Status: {Status}",
                curlCommand,
                elapsed.TotalMilliseconds,
                isSuccess ? "Success" : "Failed");
        }
        catch (Exception ex)
        {
            _logger.LogDebug(ex, "[CurlDebug] Failed to convert request to curl command");
        }
    }

    /// <summary>
    /// Determines whether curl logging should occur.
    /// </summary>
    private bool ShouldLogCurl(bool isSuccess)
    {
        // Enable logs every request. LogOnFailure alone logs only non-success statuses and
        // exceptions. With both false nothing is logged.
        return _config.Enable || (!isSuccess && _config.LogOnFailure);
    }
}
