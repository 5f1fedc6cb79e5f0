namespace Quanero.InstalledFonts.Contracts.ActorMessages;

/// <summary>
///     Request to stop local fonts sync.
/// </summary>
/// <remarks>
///     Return: Sends the response via  <see cref="Status.Success"/>  or <see cref="Status.Failure"/>  message.
/// </remarks>
public record StopLocalFontsSync;
