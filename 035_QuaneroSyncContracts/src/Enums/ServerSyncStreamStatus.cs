namespace Quanero.Sync.Contracts.Enums
{
    /// <summary>
    /// Implicit numbering: reordering members renumbers them. Idle is the default value.
    /// </summary>
    public enum ServerSyncStreamStatus
    {
        Idle,
        Active,
        Running,

        // Names the snapshot and audit actors use: a stopped stream is down, a running one is
        // processing fonts.
        Down = Idle,
        StreamServerProcessingFonts = Running
    }
}
