namespace Quanero.ZeroMqRouter;

/// <summary>
/// Raised by the router when a dealer registers or disconnects.
/// </summary>
public class DealerConnectionEventArgs : EventArgs
{
    public string DealerId { get; init; } = string.Empty;

    /// <summary>
    /// Number of dealers known to the router after the change.
    /// </summary>
    public int TotalDealers { get; init; }

    public DateTime Timestamp { get; init; }
}
