using System;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

[Preserve(AllMembers = true)]
public partial class ResolutionDetailsDto : IEmbeddedObject
{
    [PropertyChanged.DoNotNotify]
    public string DecisionType { get; set; } = string.Empty;
    [PropertyChanged.DoNotNotify]
    public string DecisionSource { get; set; } = string.Empty;
    [PropertyChanged.DoNotNotify]
    public string DecidedBy { get; set; } = string.Empty;
    [PropertyChanged.DoNotNotify]
    public DateTimeOffset DecidedAtUtc { get; set; }
    [PropertyChanged.DoNotNotify]
    public string ChosenActivationId { get; set; } = string.Empty;

    /// <summary>
    /// Realm needs a parameterless constructor when it materializes stored objects.
    /// </summary>
    public ResolutionDetailsDto(){}
    public ResolutionDetailsDto(
        ResolutionDetails details)
    {
        DecisionType = details.DecisionType.ToString();
        DecisionSource = details.DecisionSource.ToString();
        DecidedBy = details.DecidedBy;
        // A Local-kind time with a nonzero local offset makes this constructor throw; Utc or
        // Unspecified kinds are taken as UTC.
        DecidedAtUtc = new DateTimeOffset(details.DecidedAtUtc, TimeSpan.Zero);
        ChosenActivationId = details.ChosenActivationId;
    }
    
    public ResolutionDetails ToDomain()
    {
        // Enum.Parse throws on an empty or unknown name, so a default-constructed instance cannot
        // be converted.
        return new ResolutionDetails(
            Enum.Parse<ResolutionDecisionType>(DecisionType),
            Enum.Parse<ResolutionDecisionSource>(DecisionSource),
            DecidedBy,
            DecidedAtUtc.UtcDateTime,
            ChosenActivationId!);
    }

}
