using System.Net;

namespace Quanero.OfflineMode.Contracts.Models;

/// <summary>
/// Held in <c>OnlineStateModel.MonitorResponse</c> after each monitor probe;
/// values are copied from <c>IsSuccessStatusCode</c> and <c>StatusCode</c>.
/// </summary>
/// <param name="IsSuccessStatusCode">
/// From <c>HttpResponseMessage.IsSuccessStatusCode</c> for the completed response; <c>false</c> when a response was received but
/// the status is not in the success range.
/// </param>
/// <param name="StatusCode">
/// Copy of <c>HttpResponseMessage.StatusCode</c> so consumers of small internal state objects do not need a live response.
/// </param>
/// <param name="ReceivedHttpResponse">
/// <c>true</c> if an <c>HttpResponseMessage</c> was available on that cycle; <c>false</c> for null response, timeout, cancellation, or other exceptions.
/// </param>
public sealed record HttpResponseObservation(bool IsSuccessStatusCode, HttpStatusCode StatusCode, bool ReceivedHttpResponse);
