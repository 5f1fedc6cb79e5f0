/*
 * Contract for building Polly circuit-breaker and retry policies over HttpResponseMessage, each
 * from a given HttpConfig.
 */
using Polly;
using Quanero.HttpClient.Contracts.Config;
using System.Net.Http;

namespace Quanero.HttpClient.Contracts.Interfaces;

public interface IHttpResiliencePolicyFactory
{
    IAsyncPolicy<HttpResponseMessage> GetCircuitBreakerPolicy(HttpConfig config);

    IAsyncPolicy<HttpResponseMessage> GetRetryPolicy(HttpConfig config);
}
