namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages
{
	/// <summary>
	/// Request to get the current font sync progress
	/// </summary>
	public sealed record ZeroMqGetSyncProgressRequest();
}
