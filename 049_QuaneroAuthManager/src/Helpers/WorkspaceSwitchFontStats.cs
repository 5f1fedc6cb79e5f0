/*
 * Holds counts of fonts cleaned, skipped and activated, with their failures, during a switch
 * between two organizations, plus when the switch began; both organization ids must be set.
 */
namespace Quanero.AuthManager.Helpers
{
    public sealed class WorkspaceSwitchFontStats
    {
        public int CleanedFonts { get; init; }
        public int SkippedFonts { get; init; }
        public int CleanFailedFonts { get; init; }
        public int ActivatedFonts { get; init; }
        public int ActivationFailedFonts { get; init; }

        public DateTimeOffset WorkspaceSwitchInitiatedAt { get; init; }
        public required string SourceOrgGuid { get; init; }
        public required string TargetOrgGuid { get; init; }
    }
}
