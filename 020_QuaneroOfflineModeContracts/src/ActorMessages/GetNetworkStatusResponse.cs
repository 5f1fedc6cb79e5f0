using System;

namespace Quanero.OfflineMode.Contracts.ActorMessages;

/// <summary>
/// Response message containing the current network status.
/// </summary>
/// <param name="IsOnline">Indicates the current network state. True = Online, False = Offline.</param>
/// <param name="PreviousStateModifiedAt">Last <c>OnlineStateModel.ModifiedAt</c> for the probe stream.</param>
/// <param name="PreviousStateDuration">How long the system has been in the current state.</param>
public record GetNetworkStatusResponse(bool IsOnline, DateTimeOffset PreviousStateModifiedAt, TimeSpan PreviousStateDuration);
