namespace ObleZo.Utilities.Enums
{
    /// <summary>
    /// Scope of the single-instance check: NONE skips it, CurrentUser is per user session,
    /// System is machine-wide.
    /// </summary>
    public enum InstanceScope
    {
        NONE,
        MainApplication,
        Server,
        CurrentUser,
        System,
    }
}
