/*
 * Declares an empty request record, whose type alone identifies the request.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetNextGenPreferencesRequest;
