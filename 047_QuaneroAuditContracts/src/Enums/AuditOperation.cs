/*
 * Lists the kinds of audit events, covering document and font handling, panel, login, workspace
 * and font sync activity, with parallel plugin-prefixed variants.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Quanero.Audit.Contracts.Enums;

/// <summary>
/// StringEnumConverter writes members to JSON by name, so renaming one changes the serialized text,
/// while reordering changes only the implicit integer values.
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum AuditOperation
{
	DocumentOpened,
	MissingFontDetected,
	FontConflictDetected,
	PluginFontAutoActivated,
	PluginFontManuallyActivated,
	MissingFontResolved,
	MissingFontUnresolved,
	ImportedFontRequested,
	AutoFontsDeactivated,
	PanelOpened,
	PanelClosed,
	LoginInitiated,
	IdentityLinked,
	LoginFailed,
	LoggedOut,
	SwitchWorkspaceSuccess,
	SwitchWorkspaceFailed,
	FontSyncSuccess,
	FontSyncFailure,
	FontUnsyncSuccess,
	FontUnsyncFailure,
	FontAuditAction,
	PluginDocumentOpened,
	PluginMissingFontDetected,
	PluginFontConflictDetected,
	PluginMissingFontResolved,
	PluginMissingFontUnresolved,
	PluginImportedFontRequested,
	PluginAutoFontsDeactivated
}
