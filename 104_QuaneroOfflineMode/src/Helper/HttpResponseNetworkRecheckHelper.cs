/*
 * Decides whether an observed HTTP response should prompt a fresh network check: a success while
 * marked offline, or, while online, a failure that looks like lost connectivity rather than a
 * server answer.
 */
using Quanero.OfflineMode.Contracts.Models;

namespace Quanero.OfflineMode.Helper;

public static class HttpResponseNetworkRecheckHelper
{
    public static bool ShouldRequestNetworkRecheck(bool isCurrentlyOnline, HttpResponseObservation observation)
    {
        if (!isCurrentlyOnline && observation.IsSuccessStatusCode)
        {
            return true;
        }

        if (isCurrentlyOnline && SuggestsConnectivityFailure(observation))
        {
            return true;
        }

        return false;
    }

    public static bool SuggestsConnectivityFailure(HttpResponseObservation observation)
    {
        // Any response with headers or content, or any success, counts as real contact. Only a
        // failure that arrived with neither is judged by its status, which must be a timeout or
        // one of the four 5xx codes below.
        if (observation.ReceivedHttpResponse || observation.IsSuccessStatusCode)
        {
            return false;
        }

        return observation.StatusCode is System.Net.HttpStatusCode.RequestTimeout
            or System.Net.HttpStatusCode.InternalServerError
            or System.Net.HttpStatusCode.BadGateway
            or System.Net.HttpStatusCode.ServiceUnavailable
            or System.Net.HttpStatusCode.GatewayTimeout;
    }
}
