namespace Quanero.FontManager.Contracts.Enums;

using Quanero.FontManager.Contracts.Configs;

/// <summary>
/// Represents an enumeration of possible font registration error codes.
/// </summary>
public enum FontRegistrationErrorCode
{
    /// <summary>
    /// Represents no error case.
    /// </summary>
    None,

    /// <summary>
    /// Represents a copy error case. Copy operation of a font from local folders into the system Fonts folder has failed and the existence and access rights to this files need to be verified.
    /// </summary>
    CopyError,

    /// <summary>
    /// Represents a font deletion error case. Deletion operation of a font from the system Fonts folder has failed and the registry entry deletion might have already been done. This error state will mostly signal that system restart is needed.
    /// </summary>
    DeleteError,

    /// <summary>
    /// Represents a registry entry creation error case. Registry entry creation has failed and as a consequence, the system won't be aware of such a font and won't be able to load it.
    /// </summary>
    RegistryEntryCreationError,

    /// <summary>
    /// Represents a registry entry deletion error case.
    /// </summary>
    RegistryEntryDeletionError,

    // Codes the registration methods report.
    RegistrationSuccessful,
    FontRegistrationFailed,
    FontDeregistrationFailed,
    DeRegistrationFailed,
    FontEnableFailed,
    FontDisableFailed,
    RegistrationIssue,
    DeRegistrationIssue,
}

/// <summary>
/// Specifies the target folder used during font registration operations.
/// </summary>
/// <remarks>Use this enumeration to indicate whether font registration should affect the current user's folder
/// or the system-wide folder. This setting determines the scope of the font registration and may require elevated
/// permissions if the system folder is targeted.</remarks>
public enum FontRegistrationFolder
{
    /// <summary>
    /// UserFolder is 0, so default(FontRegistrationFolder) selects the per-user folder.
    /// </summary>
    UserFolder,
    SystemFolder,

    // Names the callers use for the same folders.
    UserLocal = UserFolder,
    LocalFonts = UserFolder,
    SystemLocal = SystemFolder,
    SystemFonts = SystemFolder,
}

/// <summary>
/// Specifies the scope of an operation performed using the QUANERO font manager.
/// </summary>
/// <remarks>Use this enumeration to indicate whether an operation should apply to the current session, a persistent
/// context, or no context at all. The scope determines how long the operation's effects remain in place.</remarks>
public enum FontRegistrationScope
{
    /// <summary>
    /// None is pinned to 1, so default(FontRegistrationScope) is 0 and matches no named member;
    /// Persistent is 2 and Session 3, and reordering these lines changes those values.
    /// </summary>
    None= 1 ,
    Persistent,
    Session,
    Machine,
    Local,
    Private,
    Unknown,

    // Names the helper service and the callers use for the same scopes.
    NONE = None,
    PERSISTENT = Persistent,
    SESSION = Session,
    User = Persistent,
    CurrentUser = Persistent,
    Global = Persistent,
}

/// <summary>
/// Specifies the registry scope used when accessing font-related registry entries.
/// </summary>
/// <remarks>Use this enumeration to indicate whether font registration or retrieval should occur in the system-wide
/// registry or the current user's registry. The choice affects which user accounts will have access to the configured
/// fonts.</remarks>
public enum FontRegistryScope
{
    /// <summary>
    /// System is 0, so default(FontRegistryScope) means System rather than Unknown, which is 2.
    /// </summary>
    System,
    User,
    Unknown,

    // Names the callers use for the same registries.
    Local = System,
    UserFontsFolder = User
}
