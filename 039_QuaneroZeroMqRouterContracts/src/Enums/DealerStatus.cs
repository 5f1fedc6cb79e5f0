namespace Quanero.ZeroMqRouter.Contracts.Enums;

/// <summary>
/// Represents the status of a dealer connection.
/// </summary>
public enum DealerStatus
{
    /// <summary>
    /// The dealer is connected and communicating.
    /// </summary>
    Up,

    /// <summary>
    /// The dealer has disconnected or failed.
    /// </summary>
    Down
}
