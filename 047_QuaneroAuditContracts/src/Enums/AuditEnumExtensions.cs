namespace Quanero.Audit.Contracts.Enums;

/// <summary>
/// Names sent to the audit service: member names in camel case, e.g. PluginDocumentOpened gives
/// "pluginDocumentOpened" and StateChange gives "stateChange".
/// </summary>
public static class AuditEnumExtensions
{
	public static string ToOperationName(this AuditOperation operation) => ToCamelCase(operation.ToString());

	public static string ToOperationName(this AppAuditOperation operation) => ToCamelCase(operation.ToString());

	public static string ToAuditString(this OperationState state) => ToCamelCase(state.ToString());

	/// <summary>
	/// The actor type of the payload: "authenticated" or "anonymous".
	/// </summary>
	public static string ToAuditString(this AuthenticationState state) =>
		state == AuthenticationState.Authenticated ? "authenticated" : "anonymous";

	private static string ToCamelCase(string name) =>
		string.IsNullOrEmpty(name) ? name : char.ToLowerInvariant(name[0]) + name[1..];
}
