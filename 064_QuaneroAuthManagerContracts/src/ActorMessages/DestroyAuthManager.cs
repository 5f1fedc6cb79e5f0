/*
 * Empty record with no members; only its type carries meaning when sent.
 */
namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record DestroyAuthManager();
