/*
 * Turns audit events into the JSON request body for the audit endpoint, as one object or as an
 * array for a batch. Each event becomes an anonymous object with eventType, actor, subject and
 * optional error sections. Gaps are filled from the event's captured context or a fresh context
 * snapshot, from the AuditConfig defaults, and from build, system and installation info. Both
 * public overloads resolve the mapping options and pass the result to the injected JSON parser
 * with shared camelCase, null-omitting settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanero.Audit.Contracts.Configuration;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;
using Quanero.Shareable.Core.Extensions;
using Quanero.Shareable.Contracts.Interfaces;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Quanero.Audit.Services;

public sealed class AuditEventMapper : IAuditEventMapper
{
	/// <summary>
	/// Both overloads share these settings: property names become camelCase, and null members, such
	/// as a missing error section or absent user ids, are left out of the JSON.
	/// </summary>
	private static readonly JsonSerializerSettings _auditPayloadJsonSettings = new()
	{
		NullValueHandling = NullValueHandling.Ignore,
		ContractResolver = new CamelCasePropertyNamesContractResolver()
	};

	private readonly IAuditContextService _contextService;
	private readonly IBuildInfo _buildInfo;
	private readonly ISystemInfo _systemInfo;
	private readonly IInstallationInfo _installationInfo;
	private readonly IJsonParser _jsonParser;
	private readonly AuditConfig _config;

	public AuditEventMapper(
		IOptions<AuditConfig> config,
		IAuditContextService contextService,
		IBuildInfo buildInfo,
		ISystemInfo systemInfo,
		IInstallationInfo installationInfo,
		IJsonParser jsonParser)
	{
		_contextService = contextService;
		_buildInfo = buildInfo;
		_systemInfo = systemInfo;
		_installationInfo = installationInfo;
		_jsonParser = jsonParser;
		_config = config.Value;
	}

	public string MapToRequestBodyJson(AuditEvent auditEvent, AuditEventMappingOptions? mappingOptions = null)
	{
		var effectiveMappingOptions = mappingOptions ?? AuditEventMappingOptions.Default;
		var payload = InternalMapToRequestBodyJson(auditEvent, effectiveMappingOptions);
		return _jsonParser.Serialize(payload, _auditPayloadJsonSettings)!;
	}

	/// <summary>
	/// Select is deferred, so each event is mapped, and any context snapshot taken, only when the
	/// serializer enumerates the sequence; the same options apply to every event.
	/// </summary>
	public string MapToRequestBodyJson(IEnumerable<AuditEvent> auditEvents, AuditEventMappingOptions? mappingOptions = null)
	{
		var options = mappingOptions ?? AuditEventMappingOptions.Default;
		var sendoutObjects = auditEvents.Select(e => InternalMapToRequestBodyJson(e, options));
		return _jsonParser.Serialize(sendoutObjects, _auditPayloadJsonSettings)!;
	}

	private object InternalMapToRequestBodyJson(
		AuditEvent auditEvent,
		AuditEventMappingOptions mappingOptions)
	{
		// An event without a captured context is described by a snapshot taken now, at mapping
		// time, rather than when the event occurred.
		var context = auditEvent.CapturedContext ?? _contextService.CreateSnapshot();
		// An authentication state set in the options overrides the context's own state; it only
		// decides the actor type.
		var authState = mappingOptions.AuthenticationState ?? context.AuthenticationState;

		return new
		{
			correlationId = auditEvent.XCorrelationId,
			eventId = auditEvent.EventId,
			eventVersion = mappingOptions.EventVersion,
			timestampUtc = auditEvent.OccurredAt.ToString("o"),
			eventType = new
			{
				domain = auditEvent.EventTypes,
				source = auditEvent.ServiceName.CoalesceWith(_config.DefaultServiceName),
				operation = auditEvent.Operation,
				operationIndex = auditEvent.OperationIndex,
				state = auditEvent.OperationState.ToAuditString(),
				platform = _config.Platform,
				platformEnvironment = auditEvent.PlatformEnvironment.CoalesceWith(_config.DefaultPlatformEnvironment),
				appVersion = _buildInfo.AppVersion.ToString(),
				actorUserAgent = ResolveActorUserAgent(auditEvent.UserAgent),
				actorOsName = _systemInfo.Platform.ToString().ToLowerInvariant(),
				actorOsVersion = _systemInfo.OsVersion,
				actorArchitecture = _systemInfo.CpuArchitecture.ToString().ToLowerInvariant()
			},
			actor = BuildActorObject(context, authState),
			subject = BuildSubjectObject(auditEvent, context),
			error = string.IsNullOrEmpty(auditEvent.ErrorCode)
				? null
				: new
				{
					code = auditEvent.ErrorCode,
					classification = auditEvent.ErrorClassification,
					message = auditEvent.ErrorMessage,
					path = auditEvent.ErrorPath,
					extensions = auditEvent.ErrorExtensions
				}
		};
	}

	/// <summary>
	/// Prefixes the configured default agent unless the caller's string already contains it
	/// (ordinal match). Example: default "App/2" with input " Tool/1 " gives "App/2 Tool/1", input
	/// "App/2 Tool/1" is kept as is, and empty or whitespace input gives just "App/2".
	/// </summary>
	private string ResolveActorUserAgent(string userAgent)
	{
		var defaultUserAgent = _config.DefaultUserAgent.Trim();
		var normalizedUserAgent = userAgent.Trim();

		if (string.IsNullOrEmpty(normalizedUserAgent))
			return defaultUserAgent;

		return normalizedUserAgent.Contains(defaultUserAgent, StringComparison.Ordinal)
			? normalizedUserAgent
			: $"{defaultUserAgent} {normalizedUserAgent}";
	}

	private object BuildActorObject(AuditContextSnapshot context, AuthenticationState authenticationState)
	{
		return new
		{
			type = authenticationState.ToAuditString(),
			machineId = _systemInfo.MachineId,
			installationId = _installationInfo.UserInstallationId,
			globalUserId = context.UserContext?.GlobalUserId,
			globalCustomerId = context.UserContext?.GlobalCustomerId
		};
	}

	/// <summary>
	/// Metadata keys are copied first, so the type, id and session entries written afterwards
	/// replace any metadata entries with those names.
	/// </summary>
	private Dictionary<string, object?> BuildSubjectObject(AuditEvent auditEvent, AuditContextSnapshot context)
	{
		var result = new Dictionary<string, object?>();

		foreach (var (key, value) in auditEvent.SubjectMetadata)
			result[key] = value;

		result["type"] = auditEvent.SubjectType.CoalesceWith(_config.SubjectType);
		result["id"] = ResolveSubjectIds(auditEvent);

		result["session"] = new Dictionary<string, object?>
		{
			["loginSessionId"] = context.UserContext?.LoginSessionId,
			["workspaceVisitId"] = context.UserContext?.WorkspaceVisitId,
			["auth0UserId"] = context.UserContext?.Auth0UserId,
			["serviceId"] = context.ServiceId
		};

		return result;
	}

	/// <summary>
	/// Subject ids fall back in order: the event's own list, then the configured list, then a
	/// single-item list holding the machine id; an empty list at one level moves on to the next.
	/// </summary>
	private List<string> ResolveSubjectIds(AuditEvent auditEvent) =>
		auditEvent.SubjectIds.Count > 0 ? auditEvent.SubjectIds :
		_config.SubjectId.Count > 0 ? _config.SubjectId :
		[_systemInfo.MachineId];
}
