namespace Quanero.UninstallerUI.Enums
{
    /// <summary>
    /// This enum defines the various modes offered by the UninstallerUI application.
    /// 
    /// UPDATER: 
    /// Updates application to latest version.
    /// 
    /// UNINSTALLER:
    /// Uninstalls app.
    /// 
    /// LAUNCH:
    /// Launches app.
    /// </summary>
    public enum ApplicationMode
    {
        UPDATER,
        UNINSTALLER,
        LAUNCH
    }

    /// <summary>
    /// Languages the helper supports, named by two-letter language code.
    /// </summary>
    public enum SupportedLocale
    {
        En,
        De,
        Fr,
        Es,
        Pt,
        Ja
    }
}
