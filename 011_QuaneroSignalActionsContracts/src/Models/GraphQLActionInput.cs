/*
 * Wraps one StrawberryShake client exception as the resolver's GraphQL input.
 */
namespace Quanero.SignalActions.Contracts.Models;

using StrawberryShake;

public sealed record GraphQLActionInput(GraphQLClientException Exception);
