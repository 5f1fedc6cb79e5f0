/*
 * Strips activationMode and activationType from subject metadata unless the operation name is one
 * of three ordinal, case-sensitive matches in a fixed set.
 */
using System;
using System.Collections.Generic;

namespace Quanero.Audit.Services;

/// <summary>
/// Keeps plugin event-specific subject rules out of the generic event assembly flow.
/// </summary>
public static class PluginAuditSubjectMetadataHelper
{
	private const string ActivationModeKey = "activationMode";
	private const string ActivationTypeKey = "activationType";

	private static readonly HashSet<string> _activationFieldOperations = new(StringComparer.Ordinal)
	{
		"pluginFontAutoActivated",
		"pluginFontManuallyActivated",
		"pluginMissingFontResolved"
	};

	public static bool SupportsFontActivationFields(string operation) =>
		_activationFieldOperations.Contains(operation);

	public static void RemoveFontActivationFieldsIfNotAllowed(
		string operation,
		IDictionary<string, object> subjectMetadata)
	{
		if (SupportsFontActivationFields(operation))
			return;

		// Removing a key that is absent leaves the dictionary unchanged, so metadata without these
		// fields passes through as is.
		subjectMetadata.Remove(ActivationModeKey);
		subjectMetadata.Remove(ActivationTypeKey);
	}
}
