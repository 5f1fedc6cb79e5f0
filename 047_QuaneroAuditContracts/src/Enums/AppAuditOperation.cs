using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Quanero.Audit.Contracts.Enums;

/// <summary>
/// Application-level operations (connectivity, update, uninstall, font lifecycle). Like
/// AuditOperation, the operation name sent is the member name in camel case.
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum AppAuditOperation
{
	NetworkLost,
	NetworkRestored,
	Update,
	Complete,
	Fail,
	Uninstall,
	FontActivation,
	FontDeactivation,
	FontReactivation
}
