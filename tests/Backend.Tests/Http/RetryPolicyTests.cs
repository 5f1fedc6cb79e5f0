using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging.Abstractions;
using Quanero.HttpClient.Contracts.Config;
using Quanero.HttpClient.Core;

namespace Backend.Tests.Http;

public class RetryPolicyTests
{
    private readonly HttpResiliencePolicyFactory _factory = new(NullLogger<HttpResiliencePolicyFactory>.Instance);
    private readonly HttpConfig _config = new() { RetryCount = 2, RetryBackoffBaseMilliseconds = 1, RetryBackoffMaxMilliseconds = 5 };

    [Fact]
    public async Task Only_reset_connections_are_retried_and_error_statuses_come_back_at_once()
    {
        // With RetryCount 2 a retried failure runs three times in all; the 1 to 5 ms backoff keeps
        // the waits short.
        var policy = _factory.GetRetryPolicy(_config);

        int resetCalls = 0;
        await Assert.ThrowsAsync<HttpRequestException>(() => policy.ExecuteAsync(() =>
        {
            resetCalls++;
            throw new HttpRequestException("reset", new SocketException((int)SocketError.ConnectionReset));
        }));
        Assert.Equal(3, resetCalls);

        int refusedCalls = 0;
        // Same policy, but a refused connection is thrown on the first attempt with no retry.
        await Assert.ThrowsAsync<HttpRequestException>(() => policy.ExecuteAsync(() =>
        {
            refusedCalls++;
            throw new HttpRequestException("refused", new SocketException((int)SocketError.ConnectionRefused));
        }));
        Assert.Equal(1, refusedCalls);

        int statusCalls = 0;
        // A 503 response is not an exception, so it comes back as it is after a single call.
        var response = await policy.ExecuteAsync(() =>
        {
            statusCalls++;
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.ServiceUnavailable));
        });
        Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
        Assert.Equal(1, statusCalls);
    }
}
