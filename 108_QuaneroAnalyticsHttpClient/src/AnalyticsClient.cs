/*
 * Sends a caller-supplied JSON string by HTTP POST through one of two named clients taken from the
 * factory. Each method posts to its client's base address and reduces the outcome to a success
 * flag instead of throwing.
 */
using Quanero.AnalyticsHttpClient.Interface;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Quanero.AnalyticsHttpClient;

public class AnalyticsClient : IAnalyticsClient
{
    private readonly HttpClient analyticsHttpClient;
    private readonly HttpClient adobeAnalyticsHttpClient;

    public AnalyticsClient (IHttpClientFactory httpClientFactory)
    {
        // Both clients are created once, in the constructor; their base addresses and headers come
        // from the factory's registration under these names.
        this.analyticsHttpClient = httpClientFactory.CreateClient("HEAP_ANALYTIC_CLIENT");
        this.adobeAnalyticsHttpClient = httpClientFactory.CreateClient("ADOBE_ANALYTIC_CLIENT");
    }
    public async Task<bool> SendEventAsync(string content)
    {
        var payload = new StringContent(content, Encoding.UTF8, "application/json");

        try
        {
            // Posting to BaseAddress makes the whole base URI the endpoint; if it is null the call
            // throws and the method returns false.
            var response = await this.analyticsHttpClient.PostAsync(analyticsHttpClient.BaseAddress, payload);

            return response.IsSuccessStatusCode;
        }
        catch (Exception)
        {
            // Exceptions, including timeouts, are turned into false, so callers can't tell a
            // network failure from a non-success status.
            return false;
        }
    }

    public async Task<bool> SendAdobeEventAsync(string content)
    {
        var payload = new StringContent(content, Encoding.UTF8, "application/json");

        try
        {
            var response = await this.adobeAnalyticsHttpClient.PostAsync(adobeAnalyticsHttpClient.BaseAddress, payload);

            return response.IsSuccessStatusCode;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
