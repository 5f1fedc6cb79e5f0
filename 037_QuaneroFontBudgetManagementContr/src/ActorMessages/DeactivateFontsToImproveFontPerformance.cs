/*
 * Immutable actor message record carrying only the chosen operating mode.
 */
using Quanero.FontBudgetManagement.Contracts.Enums;

namespace Quanero.FontBudgetManagement.Contracts.ActorMessages;

public record DeactivateFontsToImproveFontPerformance(OperatingMode Mode);
