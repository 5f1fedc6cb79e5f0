/*
 * Reports an outcome as a flag; ErrorMessage is null unless a caller supplies it.
 */
namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record InitializeAuthManagerResponse(bool Success, string? ErrorMessage = null);
