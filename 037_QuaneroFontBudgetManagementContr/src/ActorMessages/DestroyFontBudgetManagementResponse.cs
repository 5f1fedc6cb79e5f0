/*
 * Actor message reply holding one Success flag; equal flags mean equal records.
 */
namespace Quanero.FontBudgetManagement.Contracts.ActorMessages;

public record DestroyFontBudgetManagementResponse(bool Success);
