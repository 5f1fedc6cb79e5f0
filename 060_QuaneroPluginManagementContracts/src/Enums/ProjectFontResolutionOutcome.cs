namespace Quanero.PluginManagement.Contracts.Enums;

/// <summary>Outcome of project-scoped resolution for a document font row.</summary>
public enum ProjectFontResolutionOutcome
{
    /// <summary>
    /// As the zero value, NoProjectMatch is what a default-initialized outcome holds.
    /// </summary>
    NoProjectMatch,
    SingleProjectMatch,
    ProjectMd5Match,
    /// <summary>Exact <c>md5</c> appears in the project list, but this row uses a <i>different</i> PostScript alias (naming conflict).</summary>
    ProjectPsConflict,

    // Names the callers use for the same outcomes.
    MatchFound = SingleProjectMatch,
    NoConflict = ProjectMd5Match,
    PsConflict = ProjectPsConflict
}
