namespace Quanero.Sync.Contracts.Enums
{
    /// <summary>
    /// Implicit numbering: reordering members renumbers them. Idle is the default value.
    /// </summary>
    public enum ServerSyncStreamStatus
    {
        Idle,
        Active,
        Running
    }
}
