/*
 * Declares a payload-free message record; every instance compares equal by value.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public record InitializeZeroMqHandlers;
