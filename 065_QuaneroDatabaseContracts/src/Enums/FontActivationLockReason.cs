namespace Quanero.Database.Contracts.Enums;

/// <summary>
/// Indicates why a font activation record cannot be deactivated through the normal UI flow.
///
/// In combination with <c>FontSource</c>, this enum allows the UI layer to determine:
/// - whether deactivation should be disabled
/// - whether the user already has the required permissions (e.g., Administrator)
/// - whether additional elevation should be requested before retrying the action
///
/// NOTE: This only determines the permission category. Whether the current user actually
/// satisfies the requirement must be evaluated by the UI and/or activation consistency logic.
/// </summary>
public enum FontActivationLockReason
{
    /// <summary>
    /// None is 0 and therefore the default for an unset reason. Members have implicit ordinals, so
    /// inserting one before ThirdPartyManaged renumbers every later member. Add new reasons at the
    /// end.
    /// </summary>
    None,
    
    /// <summary>
    /// Requires machine/admin-level access
    ///
    /// Used for:
    /// - Local font locks
    /// - User EBS locks
    ///
    /// UI should:
    /// - check if user is admin (e.g., <c>principal.IsInRole(WindowsBuiltInRole.Administrator)</c> on Windows)
    /// - if admin → allow deactivation (user already elevated)
    /// - if NOT admin → trigger fonts access request + enter elevated prompt
    /// </summary>
    AdminAccessNeeded,

    /// <summary>
    /// Currently unused in core database and deactivation logic
    /// Present for UI-level handling and forward compatibility only
    /// </summary>
    SystemProtected,
    
    /// <summary>
    /// Indicates that the OS failed to determine registration status.
    ///
    /// This typically occurs when font auditing (e.g., via MTime/fmedit tooling)
    /// cannot be completed successfully.
    /// </summary>
    LockDeterminationFailed,

    /// <summary>
    /// Font (typically variable) cannot be registered manually
    ///
    /// Some global font variants have been pre-registered in OS registry (e.g. registry is missing their full metadata).
    /// Manual registration is not permitted.
    ///
    /// UI:
    /// - show info: "Managed by OS. Re-scan or restart may resolve."
    /// - allow deactivation (force remove)
    /// </summary>
    RegistrationNotSupported,
    
    /// <summary>
    /// Indicates that the font registration is not managed by Vallania software.
    /// </summary>
    ThirdPartyManaged,
    /// <summary>Registered under the machine-wide (HKLM) registry key, so removing it needs admin rights.</summary>
    AdminRequired,
    /// <summary>An Adobe-provided font, locked while Adobe fonts are treated as locked.</summary>
    AdobeFont,
    /// <summary>No lock applies: set on records the sync creates, counted as unlocked by conflict resolution.</summary>
    NotApplicable,
    /// <summary>The lock could not be determined because the look-up failed.</summary>
    Other,
    /// <summary>A font provided by the operating system.</summary>
    SystemFont,
    /// <summary>A team font: its family id comes from its family name alone, bypassing the id cache.</summary>
    Team,
    /// <summary>A local font with no registration handle.</summary>
    UnregisteredFont,
}
