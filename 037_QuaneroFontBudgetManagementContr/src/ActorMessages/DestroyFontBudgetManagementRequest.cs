/*
 * Parameterless actor message record; carrying no data, any two instances compare equal.
 */
namespace Quanero.FontBudgetManagement.Contracts.ActorMessages;

public record DestroyFontBudgetManagementRequest();
