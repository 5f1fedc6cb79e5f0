namespace Quanero.Database.Contracts.Enums;

public enum ResolutionDecisionType
{
    /// <summary>
    /// MissingFontsActivated is 0 and the default. Add new members at the end.
    /// </summary>
    MissingFontsActivated,
    UserOverrideApplied,       // User explicitly selected a specific font - over ridden
    SystemFontActivated,
    VallaniaFontActivated,
    TimeBasedSelection,        // Reserved for future
    IncomingRequestBlocked,    // Incoming font blocked by existing system/Vallania,
    FontNameSelection,
    AdobeFontActivated,
    AutoLockedByIncomingProvider,
    OverrideAdminForceRequest,
    OverrideAdminRequest,
    OverrideInAppProvider,
    OverrideLocalProvider,
    OverrideNativeProvider,
    OverridePreference,
    OverrideRecent,
}
