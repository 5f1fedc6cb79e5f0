namespace Quanero.ConnectService.Actors.Messages;

/// <summary>
/// Starts the init actor of the mode; AkkaService sends it once the single-instance lock is held.
/// </summary>
public sealed record Init();
