using Akka.Actor;

namespace Quanero.InstalledFonts.Contracts.ActorMessages;

/// <summary>
/// Request to refresh the local fonts scan.
/// This message should also clear the refresh cache, that
/// we use to debounce font refresh requests.
/// </summary>
/// <remarks>
/// Response: Status response via  <see cref="Status.Success"/>  or  <see cref="Status.Failure"/>  message
/// </remarks>
public record RefreshLocalFonts;
