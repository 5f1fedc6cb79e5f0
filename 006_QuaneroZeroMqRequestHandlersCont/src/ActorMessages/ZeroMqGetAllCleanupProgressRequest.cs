namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages
{
	/// <summary>
	/// Request to get the cleanup progress for all plugin IDs tracked in the session-wide state
	/// </summary>
	public sealed record ZeroMqGetAllCleanupProgressRequest();
}
