/*
 * Defines the immutable Akka message records that the auth manager's actors exchange, pairing
 * requests such as initialization, token acquisition and hook execution with completion records
 * that carry their results. Several completions also carry the session or the requesting actor's
 * IActorRef, so the receiver can act on them after asynchronous work ends.
 */
using Akka.Actor;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.AuthManager.Actors;

#region AuthManagerInternalMessages

internal static class AuthManagerInternalMessages
{
	#region InitializeAuth

	internal sealed record InitializeAuth;

	#endregion

	#region InitializationComplete

	internal sealed record InitializationComplete(InitializationResult Result);

	#endregion

	#region InitializationResult

	/// <summary>
	/// Sessions are exposed through a read-only dictionary keyed by string.
	/// </summary>
	internal sealed record InitializationResult(
		bool Success,
		IReadOnlyDictionary<string, LoggedInSession> ActiveSessions
	);

	#endregion

	#region AcquireToken

	internal sealed record AcquireToken(
		LoggedInSession Session
	);

	#endregion

	#region AcquireTokenComplete

	internal sealed record AcquireTokenComplete(
		TokenRefreshResult Result,
		LoggedInSession Session
	);

	#endregion

	#region LoginFlowComplete

	/// <summary>
	/// OriginalSender stores the requester explicitly, because Akka's Sender only refers to the
	/// sender of the message being handled.
	/// </summary>
	internal sealed record LoginFlowComplete(
		LoginFlowResult Result,
		IActorRef OriginalSender
	);

	#endregion

	#region TokenRefreshComplete

	internal sealed record TokenRefreshComplete(
		TokenRefreshResult Result,
		LoggedInSession Session,
		IActorRef OriginalSender
	);

	#endregion

	#region UserInfoRefreshComplete

	/// <summary>
	/// User and Exception are both nullable, and the record does not enforce which one is set.
	/// </summary>
	internal sealed record UserInfoRefreshComplete(
		string UserId,
		UserInfo? User,
		Exception? Exception,
		IActorRef OriginalSender
	);

	#endregion

	#region LogoutComplete

	internal sealed record LogoutComplete(
		Exception Exception
	);

	#endregion

	#region SessionRemoved

	internal sealed record SessionRemoved(
		LoggedInSession Session
	);

	#endregion

	#region ExecuteHooks

	internal sealed record ExecuteHooks(
		AuthHookType HookType
	);

	#endregion

	#region HooksComplete

	internal sealed record HooksComplete(
		AuthHookExecutionResult Result
	);

	#endregion
}

#endregion
