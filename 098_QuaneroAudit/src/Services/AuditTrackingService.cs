/*
 * Sends audit events to the audit service over HTTP, split into an authenticated and an
 * unauthenticated batch by each event's captured or current authentication state. Each non-empty
 * batch is serialized by the event mapper with matching mapping options and posted as UTF-8 JSON
 * to an endpoint built from the configured base URL. Authenticated posts rejected with 401 or 403
 * are resent to the anonymous endpoint. Failures are logged rather than thrown, and the caller
 * learns of them only through the boolean result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Audit.Contracts.Configuration;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.Audit.Services;

public sealed class AuditTrackingService : IAuditTrackingService
{
	private readonly IAuditContextService _contextService;
	private readonly IHttpClientFactory _httpClientFactory;
	private readonly IAuditEventMapper _auditEventMapper;
	private readonly ILogger<AuditTrackingService> _logger;
	private readonly AuditConfig _config;

	public AuditTrackingService(
		IAuditContextService contextService,
		IOptions<AuditConfig> options,
		IHttpClientFactory httpClientFactory,
		IAuditEventMapper auditEventMapper,
		ILogger<AuditTrackingService> logger)
	{
		_contextService = contextService;
		_httpClientFactory = httpClientFactory;
		_auditEventMapper = auditEventMapper;
		_logger = logger;
		_config = options.Value;
	}

	/// <summary>
	/// A single event goes through the batch path as a one-element collection.
	/// </summary>
	public Task<bool> TrackAuditEvent(AuditEvent auditEvent) => TrackAuditEvents([auditEvent]);

	public async Task<bool> TrackAuditEvents(IEnumerable<AuditEvent> auditEvents)
	{
		// The predicate marks an event as authenticated only when its state equals Authenticated;
		// any other state counts as unauthenticated.
		var (authenticatedEvents, unauthenticatedEvents) = auditEvents.SplitBy(x => GetEventAuthenticationState(x) == AuthenticationState.Authenticated);

		var httpClient = _httpClientFactory.CreateClient(_config.HttpClientName);
		// Each batch has its own try block, so a failed authenticated send does not stop the
		// anonymous one; any caught exception turns the result false.
		var allSucceeded = true;

		// Always try authenticated endpoint first when there are authenticated events
		if (authenticatedEvents.Count > 0)
		{
			try
			{
				await SendAuthenticatedEventsAsync(httpClient, authenticatedEvents);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Failed to send authenticated audit events");
				allSucceeded = false;
			}
		}

		// Send unauthenticated events to anonymous endpoint
		if (unauthenticatedEvents.Count > 0)
		{
			try
			{
				await SendUnauthenticatedEventsAsync(httpClient, unauthenticatedEvents);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Failed to send unauthenticated audit events");
				allSucceeded = false;
			}
		}

		return allSucceeded;
	}

	/// <summary>
	/// The state captured with the event wins; only events without one use the context service's
	/// current state at send time.
	/// </summary>
	private AuthenticationState GetEventAuthenticationState(AuditEvent auditEvent) =>
		auditEvent.CapturedContext?.AuthenticationState ?? _contextService.GetCurrentAuthenticationState();

	private async Task SendAuthenticatedEventsAsync(HttpClient httpClient, IList<AuditEvent> events)
	{
		var authenticatedEndpointUri = GetEndpointUri(AuthenticationState.Authenticated);
		var requestBodyJson = _auditEventMapper.MapToRequestBodyJson(events, AuditEventMappingOptions.Authenticated);

		var content = new StringContent(requestBodyJson, Encoding.UTF8, "application/json");
		var response = await httpClient.PostAsync(authenticatedEndpointUri, content);

		// If authenticated request was rejected (401/403), fallback to anonymous endpoint
		// This handles cases where the token expired or user is not authorized
		if (ShouldRetryWithAnonymousEndpoint(response))
		{
			// The same events are re-mapped with anonymous options; an exception from this
			// fallback reaches the caller's catch and is logged as an authenticated failure.
			await SendUnauthenticatedEventsAsync(httpClient, events);
			return;
		}

		// Any other non-success status throws here and is caught in TrackAuditEvents.
		response.EnsureSuccessStatusCode();
	}

	private async Task SendUnauthenticatedEventsAsync(HttpClient httpClient, IList<AuditEvent> events)
	{
		var anonymousEndpointUri = GetEndpointUri(AuthenticationState.Unauthenticated);
		var requestBodyJson = _auditEventMapper.MapToRequestBodyJson(events, AuditEventMappingOptions.Anonymous);

		var content = new StringContent(requestBodyJson, Encoding.UTF8, "application/json");
		var response = await httpClient.PostAsync(anonymousEndpointUri, content);
		response.EnsureSuccessStatusCode();
	}

	/// <summary>
	/// Any state other than Authenticated uses the anonymous path. Trimming makes exactly one slash
	/// join base and path: base "a/" with path "/b" gives "a/b".
	/// </summary>
	private Uri GetEndpointUri(AuthenticationState authenticationState)
	{
		var endpointPath = authenticationState == AuthenticationState.Authenticated
			? _config.AuthenticatedEndpoint
			: _config.AnonymousEndpoint;
		var normalizedBaseUrl = _config.BaseUrl.TrimEnd('/');
		var normalizedEndpointPath = endpointPath.TrimStart('/');
		return new Uri($"{normalizedBaseUrl}/{normalizedEndpointPath}");
	}

	private static bool ShouldRetryWithAnonymousEndpoint(HttpResponseMessage response) =>
		response.StatusCode is HttpStatusCode.Unauthorized or HttpStatusCode.Forbidden;
}
