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
    Down,

    /// <summary>
    /// Names the router actor and its subscribers use for the same states.
    /// </summary>
    Connected = Up,
    Active = Up,
    Disconnected = Down
}
