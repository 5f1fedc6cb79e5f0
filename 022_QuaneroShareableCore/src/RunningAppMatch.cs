namespace Quanero.Shareable.Core;

/// <summary>
/// A running process matched to a known app: the display key ("Name Version"), the process id,
/// and the app id and version it was matched to.
/// </summary>
public sealed record RunningAppMatch(string DisplayName, int ProcessId, string AppId, int Version);
