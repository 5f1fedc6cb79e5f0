/*
 * Init request requiring a user id, and a reply holding only a success flag.
 */
namespace Quanero.FontStorage.Contracts.ActorMessages;

public sealed class InitMessage
{
    public required string UserId { get; init; }

    public InitMessage() { }

}

public sealed class InitResponse
{
    public bool Success { get; init; }

    public InitResponse() { }
}
