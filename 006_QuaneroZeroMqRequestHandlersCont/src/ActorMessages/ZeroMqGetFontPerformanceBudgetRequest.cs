/*
 * A parameterless record that asks for the font performance budget and carries no data.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetFontPerformanceBudgetRequest();
