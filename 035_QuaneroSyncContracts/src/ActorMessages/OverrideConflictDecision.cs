namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to override a user's unsync decision - forces the font to remain marked as failed in sync status
/// </summary>
/// <param name="UserId">User who made the unsync decision to override</param>
/// <param name="PsName">Font PostScript name that was unsynced</param>
/// <param name="ActivationId">Font activation context ID</param>
/// <param name="StyleId">Font style ID</param>
public record OverrideConflictDecision(
    string UserId,
    string PsName,
    string ActivationId,
    string StyleId = "");
