/*
 * Plain request whose ActiveOnly defaults to true; it implements no IDbRequestMessage.
 */
namespace Quanero.Database.Contracts.ActorMessages.UserSessionMessages;

public sealed class GetUserSessionsMessage(bool activeOnly = true)
{
    public bool ActiveOnly { get; } = activeOnly;
}
