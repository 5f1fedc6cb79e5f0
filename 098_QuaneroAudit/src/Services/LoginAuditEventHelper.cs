using System.Collections.Generic;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Services;

/// <summary>
/// Helper for login-related audit events.
/// Handles: login initiated, login failed, identity linked, logged out, workspace switch.
/// </summary>
public static class LoginAuditEventHelper
{
	/// <summary>
	/// These initializers may name constants declared below them, because constants are inlined at
	/// compile time and never read as uninitialized fields.
	/// </summary>
	private static readonly IReadOnlyList<string> _appLoginEventTypes = new[] { AppType, LoginType };
	private static readonly IReadOnlyList<string> _appLogoutEventTypes = new[] { AppType, LogoutType };
	private static readonly IReadOnlyList<string> _appWorkspaceEventTypes = new[] { AppType, WorkspaceType };

	private const string AppType = "App";
	private const string LoginType = "Login";
	private const string LogoutType = "Logout";
	private const string WorkspaceType = "Workspace setting";

    /// <summary>
    /// Creates a login initiated audit event.
    /// </summary>
    /// <param name="reason">Reason for initializing the login flow.</param>
    /// <returns>Audit event for login initiated.</returns>
	public static AuditEvent CreateLoginInitiatedEvent(string reason)
	{
		// The spread copies the shared type list, so changing one event's EventTypes cannot leak
		// into other events.
		return new AuditEvent
			{
				Operation = AuditOperation.LoginInitiated.ToOperationName(),
				OperationState = OperationState.StateChange,
				EventTypes = [.. _appLoginEventTypes],
				SubjectMetadata = new Dictionary<string, object>
				{
					["reason"] = reason
				}
			};
	}

    /// <summary>
    /// Creates a login failed audit event.
    /// </summary>
    /// <param name="errorCode">Error code of the failure.</param>
    /// <param name="errorMessage">Error message of the failure.</param>
    /// <returns>Audit event for failed login.</returns>
	public static AuditEvent CreateLoginFailedEvent(
		string errorCode,
		string errorMessage)
	{
		// The mapper emits the error block only for a non-empty ErrorCode. An empty errorCode
		// therefore also drops errorMessage from the payload.
		return new AuditEvent
			{
				Operation = AuditOperation.LoginFailed.ToOperationName(),
				OperationState = OperationState.Failure,
				EventTypes = [.. _appLoginEventTypes],
				ErrorCode = errorCode,
				ErrorMessage = errorMessage
			};
	}

    /// <summary>
    /// Creates an identity linked audit event.
    /// </summary>
    /// <returns>Audit event for linked identity.</returns>
	public static AuditEvent CreateIdentityLinkedEvent()
	{
		// Carries no subject metadata, so the subject holds only type, id and session.
		return new AuditEvent
			{
				Operation = AuditOperation.IdentityLinked.ToOperationName(),
				OperationState = OperationState.StateChange,
				EventTypes = [.. _appLoginEventTypes]
			};
	}

    /// <summary>
    /// Creates a logged out audit event with the specified logout reason.
    /// </summary>
    /// <param name="logoutReason">Reason for logout.</param>
    /// <returns>Audit event for logged out state.</returns>
	public static AuditEvent CreateLoggedOutEvent(string logoutReason)
	{
		// Uses the logout type list rather than the login one, so the domain reads App/Logout.
		return new AuditEvent
			{
				Operation = AuditOperation.LoggedOut.ToOperationName(),
				OperationState = OperationState.StateChange,
				EventTypes = [.. _appLogoutEventTypes],
				SubjectMetadata = new Dictionary<string, object>
				{
					["logoutReason"] = logoutReason
				}
			};
	}

	/// <summary>
	/// Creates a workspace switch succeeded audit event.
	/// </summary>
	/// <param name="sourceWorkspaceId">Source workspace identifier.</param>
	/// <param name="targetWorkspaceId">Target workspace identifier.</param>
	/// <returns>Audit event for successful workspace switch.</returns>
	public static AuditEvent CreateSwitchWorkspaceSuccessEvent(
		string sourceWorkspaceId,
		string targetWorkspaceId)
	{
		// Source and target ids go into subject metadata. The subject id still falls back to the
		// configured ids or the machine id.
		return new AuditEvent
			{
				Operation = AuditOperation.SwitchWorkspaceSuccess.ToOperationName(),
				OperationState = OperationState.StateChange,
				EventTypes = [.. _appWorkspaceEventTypes],
				SubjectMetadata = CreateWorkspaceMetadata(sourceWorkspaceId, targetWorkspaceId)
			};
	}

	/// <summary>
	/// Creates a workspace switch failed audit event.
	/// </summary>
	/// <param name="sourceWorkspaceId">Source workspace identifier.</param>
	/// <param name="targetWorkspaceId">Target workspace identifier.</param>
	/// <param name="errorCode">Error code of the failure.</param>
	/// <param name="errorMessage">Error message of the failure.</param>
	/// <returns>Audit event for failed workspace switch.</returns>
	public static AuditEvent CreateSwitchWorkspaceFailedEvent(
		string sourceWorkspaceId,
		string targetWorkspaceId,
		string errorCode,
		string errorMessage)
	{
		// Keeps the same workspace metadata as the success event so both outcomes can be matched,
		// and adds the error fields.
		return new AuditEvent
			{
				Operation = AuditOperation.SwitchWorkspaceFailed.ToOperationName(),
				OperationState = OperationState.Failure,
				EventTypes = [.. _appWorkspaceEventTypes],
				ErrorCode = errorCode,
				ErrorMessage = errorMessage,
				SubjectMetadata = CreateWorkspaceMetadata(sourceWorkspaceId, targetWorkspaceId)
			};
	}

	/// <summary>
	/// Values are stored unchanged, including null or empty ids.
	/// </summary>
	private static Dictionary<string, object> CreateWorkspaceMetadata(string sourceWorkspaceId, string targetWorkspaceId)
	{
		return new Dictionary<string, object>
		{
			["sourceWorkspaceId"] = sourceWorkspaceId,
			["targetWorkspaceId"] = targetWorkspaceId
		};
	}
}
