/*
 * Immutable record of how a font choice was resolved: the kind of decision, its source, who made
 * it, when (UTC), and which activation id was chosen.
 */
namespace Quanero.Database.Contracts.Models.Unified;

using Quanero.Database.Contracts.Enums;

public class ResolutionDetails
{
    public ResolutionDetails(ResolutionDecisionType decisionType, ResolutionDecisionSource decisionSource, string decidedBy,
        DateTime decidedAtUtc, string chosenActivationId)
    {
        DecisionType = decisionType;
        DecisionSource = decisionSource;
        DecidedBy = decidedBy;
        DecidedAtUtc = decidedAtUtc;
        ChosenActivationId = chosenActivationId;
    }

    public ResolutionDecisionType DecisionType { get; }

    public ResolutionDecisionSource DecisionSource { get; }

    public string DecidedBy { get; }

    public DateTime DecidedAtUtc { get; }

    public string ChosenActivationId { get; }

    /// <summary>
    /// Default is created once, when the type is first used. Its DecidedAtUtc is that moment for
    /// every reader, not the time of each read. It uses "System" as both decider and chosen
    /// activation id.
    /// </summary>
    public static ResolutionDetails Default { get; } = new ResolutionDetails(ResolutionDecisionType.SystemFontActivated, 
        ResolutionDecisionSource.System, "System", DateTime.UtcNow, "System");
}
