/*
 * A parameterless record requesting device info; having no members, any two instances compare
 * equal.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetDeviceInfoRequest();
