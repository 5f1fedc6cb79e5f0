using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Services;

/// <summary>
/// Helper for plugin-related audit events.
/// Handles: document opened, missing font detected, font conflict detected,
/// font auto/manually activated, missing font resolved/unresolved,
/// imported font requested, auto fonts deactivated.
/// </summary>
public static class PluginAuditEventHelper
{
	/// <summary>
	/// Referencing constants declared further down is valid, because constants are compile-time
	/// values rather than fields initialized in order.
	/// </summary>
	private static readonly IReadOnlyList<string> _pluginDocumentEventTypes = [PluginType, DocumentType];
	private static readonly IReadOnlyList<string> _pluginFontConflictEventTypes = [PluginType, FontConflictType];
	private const string FontVariationType = "fontVariation";
	private const string PluginType = "Plugin";
	private const string DocumentType = "Document";
	private const string FontConflictType = "Font conflict";

    /// <summary>
    /// Creates a document opened audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="documentPath">Full path to the opened document.</param>
    /// <param name="documentName">Name of the opened document.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <param name="projectId">QUANERO Web project ID linked to the document, when available.</param>
    /// <returns>Audit event for opened document.</returns>
	public static AuditEvent BuildDocumentOpenedEvent(
		string senderId,
		string documentPath,
		string documentName,
		string correlationId,
		string? projectId = null)
	{
		// An empty subject id list makes the mapper fall back to the configured ids or the machine
		// id. Without a subject type, the configured type is used.
		return CreateBaseEvent(
			AuditOperation.PluginDocumentOpened,
			_pluginDocumentEventTypes,
			correlationId,
			[],
			CreateSubjectMetadata(senderId, documentPath, documentName, projectId)
		);
	}

    /// <summary>
    /// Creates a missing font detected audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="missingFontMd5s">List of missing font MD5s.</param>
    /// <param name="documentPath">Full path to the document.</param>
    /// <param name="documentName">Name of the document.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <param name="projectId">QUANERO Web project ID linked to the document, when available.</param>
    /// <returns>Audit event for detected missing fonts.</returns>
	public static AuditEvent BuildMissingFontDetectedEvent(
		string senderId,
		IReadOnlyList<string> missingFontMd5s,
		string documentPath,
		string documentName,
		string correlationId,
		string? projectId = null)
	{
		// The missing font MD5s become the subject ids, copied so later changes to the caller's
		// list do not alter the event.
		return CreateBaseEvent(
			AuditOperation.PluginMissingFontDetected,
			_pluginFontConflictEventTypes,
			correlationId,
			[.. missingFontMd5s],
			CreateSubjectMetadata(senderId, documentPath, documentName, projectId),
			FontVariationType
		);
	}

    /// <summary>
    /// Creates a font conflict detected audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="conflictPsNames">List of conflicting PostScript names.</param>
    /// <param name="documentPath">Full path to the document.</param>
    /// <param name="documentName">Name of the document.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <param name="projectId">QUANERO Web project ID linked to the document, when available.</param>
    /// <returns>Audit event for detected font conflicts.</returns>
	public static AuditEvent BuildFontConflictDetectedEvent(
		string senderId,
		IReadOnlyList<string> conflictPsNames,
		string documentPath,
		string documentName,
		string correlationId,
		string? projectId = null)
	{
		// Count and names are stored as strings: ["A-Bold", "B"] gives conflictCount "2" and
		// conflictPsNames "A-Bold,B". The same names also become the subject ids.
		var conflictMetadata = CreateSubjectMetadata(senderId, documentPath, documentName, projectId);
		conflictMetadata["conflictCount"] = conflictPsNames.Count.ToString(CultureInfo.InvariantCulture);
		conflictMetadata["conflictPsNames"] = string.Join(",", conflictPsNames);

		return CreateBaseEvent(
			AuditOperation.PluginFontConflictDetected,
			_pluginFontConflictEventTypes,
			correlationId,
			[.. conflictPsNames],
			conflictMetadata,
			FontVariationType
		);
	}

    /// <summary>
    /// Creates a font auto activated audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="activatedFontMd5s">List of auto-activated font MD5s.</param>
    /// <param name="documentPath">Full path to the document.</param>
    /// <param name="documentName">Name of the document.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <param name="activationType">Font activation type.</param>
    /// <param name="projectId">QUANERO Web project ID linked to the document, when available.</param>
    /// <returns>Audit event for automatically activated fonts.</returns>
	public static AuditEvent BuildFontAutoActivatedEvent(
		string senderId,
		IReadOnlyList<string> activatedFontMd5s,
		string documentPath,
		string documentName,
		string correlationId,
		string activationType,
		string? projectId = null)
	{
		// isManual false records activationMode "auto". This operation is on the allow-list, so
		// the activation fields survive CreateBaseEvent.
		var autoMetadata = CreateActivationAuditMetadata(
			senderId,
			documentPath,
			documentName,
			activationType,
			false,
			projectId
		);

		return CreateBaseEvent(
			AuditOperation.PluginFontAutoActivated,
			_pluginFontConflictEventTypes,
			correlationId,
			[.. activatedFontMd5s],
			autoMetadata,
			FontVariationType
		);
	}

    /// <summary>
    /// Creates a font manually activated audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="activatedFontMd5s">List of manually activated font MD5s.</param>
    /// <param name="documentPath">Full path to the document.</param>
    /// <param name="documentName">Name of the document.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <param name="activationType">Font activation type.</param>
    /// <param name="projectId">QUANERO Web project ID linked to the document, when available.</param>
    /// <returns>Audit event for manually activated fonts.</returns>
	public static AuditEvent BuildFontManuallyActivatedEvent(
		string senderId,
		IReadOnlyList<string> activatedFontMd5s,
		string documentPath,
		string documentName,
		string correlationId,
		string activationType,
		string? projectId = null)
	{
		// isManual true records activationMode "manual".
		var manualMetadata = CreateActivationAuditMetadata(
			senderId,
			documentPath,
			documentName,
			activationType,
			true,
			projectId
		);

		return CreateBaseEvent(
			AuditOperation.PluginFontManuallyActivated,
			_pluginFontConflictEventTypes,
			correlationId,
			[.. activatedFontMd5s],
			manualMetadata,
			FontVariationType
		);
	}

    /// <summary>
    /// Creates a missing font resolved audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="resolvedFontMd5s">List of resolved missing font MD5s.</param>
    /// <param name="documentPath">Full path to the document.</param>
    /// <param name="documentName">Name of the document.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <param name="activationType">Font activation type.</param>
    /// <param name="projectId">QUANERO Web project ID linked to the document, when available.</param>
    /// <returns>Audit event for resolved missing fonts.</returns>
	public static AuditEvent BuildMissingFontResolvedEvent(
		string senderId,
		IReadOnlyList<string> resolvedFontMd5s,
		string documentPath,
		string documentName,
		string correlationId,
		string activationType,
		string? projectId = null)
	{
		// Resolution is recorded with activationMode "auto", because false is passed here.
		var resolvedMetadata = CreateActivationAuditMetadata(
			senderId,
			documentPath,
			documentName,
			activationType,
			false,
			projectId
		);

		return CreateBaseEvent(
			AuditOperation.PluginMissingFontResolved,
			_pluginFontConflictEventTypes,
			correlationId,
			[.. resolvedFontMd5s],
			resolvedMetadata,
			FontVariationType
		);
	}

    /// <summary>
    /// Creates a missing font unresolved audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="unresolvedFontMd5s">List of still missing font MD5s.</param>
    /// <param name="documentPath">Full path to the document.</param>
    /// <param name="documentName">Name of the document.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <param name="projectId">QUANERO Web project ID linked to the document, when available.</param>
    /// <returns>Audit event for unresolved missing fonts.</returns>
	public static AuditEvent BuildMissingFontUnresolvedEvent(
		string senderId,
		IReadOnlyList<string> unresolvedFontMd5s,
		string documentPath,
		string documentName,
		string correlationId,
		string? projectId = null)
	{
		// Has no activation fields. This operation is not on the allow-list, so any such keys
		// would be removed anyway.
		var unresolvedMetadata = CreateSubjectMetadata(senderId, documentPath, documentName, projectId);

		return CreateBaseEvent(
			AuditOperation.PluginMissingFontUnresolved,
			_pluginFontConflictEventTypes,
			correlationId,
			[.. unresolvedFontMd5s],
			unresolvedMetadata,
			FontVariationType
		);
	}

    /// <summary>
    /// Creates an imported font requested audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="fontMd5s">List of requested font MD5s.</param>
    /// <param name="styleIds">List of requested style IDs.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <returns>Audit event for an imported-font request.</returns>
	public static AuditEvent BuildImportedFontRequestedEvent(
		string senderId,
		IReadOnlyList<string> fontMd5s,
		IReadOnlyList<string> styleIds,
		string correlationId)
	{
		// There are no document fields. styleIds is stored as the list itself, so it serializes as
		// a JSON array rather than a joined string.
		var requestedMetadata = CreateSubjectBaseMetadata(senderId);
		requestedMetadata["styleIds"] = styleIds;

		return CreateBaseEvent(
			AuditOperation.PluginImportedFontRequested,
			_pluginFontConflictEventTypes,
			correlationId,
			[.. fontMd5s],
			requestedMetadata,
			FontVariationType
		);
	}

    /// <summary>
    /// Creates an auto fonts deactivated audit event.
    /// </summary>
    /// <param name="senderId">Plugin sender or ID.</param>
    /// <param name="deactivatedFontMd5s">List of deactivated auto font MD5s.</param>
    /// <param name="correlationId">X-Correlation-ID for request tracing.</param>
    /// <param name="documentId">Document ID for deactivation context.</param>
    /// <param name="documentName">Document name for deactivation context.</param>
    /// <param name="projectId">QUANERO Web project ID linked to the document, when available.</param>
    /// <param name="appName">Host application name.</param>
    /// <param name="appVersion">Host application version.</param>
    /// <param name="pluginVersion">Plugin version.</param>
    /// <returns>Audit event for deactivated auto fonts.</returns>
	public static AuditEvent BuildAutoFontsDeactivatedEvent(
		string senderId,
		IReadOnlyList<string> deactivatedFontMd5s,
		string correlationId,
		string? documentId = null,
		string? documentName = null,
		string? projectId = null,
		string? appName = null,
		string? appVersion = null,
		string? pluginVersion = null)
	{
		// Each optional field is added only when it is not null or whitespace. Absent values leave
		// no key rather than an empty one.
		var autoDeactivateMetadata = CreateSubjectBaseMetadata(senderId);
		AddMetadataIfPresent(autoDeactivateMetadata, "documentId", documentId);
		AddMetadataIfPresent(autoDeactivateMetadata, "documentName", documentName);
		AddProjectIdIfPresent(autoDeactivateMetadata, projectId);
		AddMetadataIfPresent(autoDeactivateMetadata, "appName", appName);
		AddMetadataIfPresent(autoDeactivateMetadata, "appVersion", appVersion);
		AddMetadataIfPresent(autoDeactivateMetadata, "pluginVersion", pluginVersion);

		return CreateBaseEvent(
			AuditOperation.PluginAutoFontsDeactivated,
			_pluginFontConflictEventTypes,
			correlationId,
			[.. deactivatedFontMd5s],
			autoDeactivateMetadata,
			FontVariationType
		);
	}

    /// <summary>
    /// Creates a base plugin audit event.
    /// </summary>
    private static AuditEvent CreateBaseEvent(
		AuditOperation operation,
		IReadOnlyList<string> eventTypes,
		string correlationId,
		List<string>? subjectIds = null,
		Dictionary<string, object>? subjectMetadata = null,
		string? subjectType = null)
	{
		// The operation name is compared ordinally with the allow-list in
		// PluginAuditSubjectMetadataHelper, so it must match exactly for activation fields to be
		// kept.
		var operationName = operation.ToOperationName();
		// A supplied dictionary is changed in place rather than copied. Null becomes a new empty
		// dictionary.
		var metadata = subjectMetadata ?? [];
		PluginAuditSubjectMetadataHelper.RemoveFontActivationFieldsIfNotAllowed(operationName, metadata);

		// Every plugin event is a StateChange with environment "plugin", which takes the place of
		// the configured default environment.
		return new AuditEvent
		{
			Operation = operationName,
			OperationState = OperationState.StateChange,
			EventTypes = [.. eventTypes],
			XCorrelationId = correlationId,
			PlatformEnvironment = "plugin",
			SubjectIds = subjectIds ?? [],
			SubjectMetadata = metadata,
			SubjectType = subjectType
		};
	}

	/// <summary>
	/// Document fields are written first and the activation fields after them, so activationMode
	/// and activationType always reflect the arguments.
	/// </summary>
	private static Dictionary<string, object> CreateActivationAuditMetadata(string sender, string documentPath, string documentName,
		string activationType, bool isManual, string? projectId)
	{
		var metadata = CreateSubjectMetadata(sender, documentPath, documentName, null);
		AddProjectIdIfPresent(metadata, projectId);
		BaseAuditEventHelper.AddFontActivationTypeAndMode(metadata, activationType, isManual);
		return metadata;
	}

	private static Dictionary<string, object> CreateSubjectMetadata(string sender, string documentPath, string documentName, string? projectId = null)
	{
		// The document name is passed to the sanitizer along with the sender.
		var metadata = CreateSubjectBaseMetadata(sender, documentName);
		// Keep both names so the backend can normalize to subject.id, and any desktop client
		// expecting subject.documentId/subject.documentName can still parse the same event.
		metadata["documentId"] = documentPath;
		// documentId holds the path while documentName holds the name. Both are written even when
		// empty.
		metadata["documentName"] = documentName;
		AddProjectIdIfPresent(metadata, projectId);
		return metadata;
	}

	private static Dictionary<string, object> CreateSubjectBaseMetadata(string sender, string? documentName = null) =>
		new()
		{
			["plugin"] = PluginNameSanitizer.Sanitize(sender, documentName)
		};

	private static void AddProjectIdIfPresent(Dictionary<string, object> metadata, string? projectId)
	{
		AddMetadataIfPresent(metadata, "projectId", projectId);
	}

	/// <summary>
	/// Null or whitespace values are skipped, and any existing value under the key is left
	/// unchanged.
	/// </summary>
	private static void AddMetadataIfPresent(Dictionary<string, object> metadata, string key, string? value)
	{
		if (!string.IsNullOrWhiteSpace(value))
			metadata[key] = value;
	}
}
