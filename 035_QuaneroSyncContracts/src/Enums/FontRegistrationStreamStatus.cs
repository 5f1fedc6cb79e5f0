namespace Quanero.Sync.Contracts.Enums;

/// <summary>
/// 1. Down means sync session is inactive so you
/// cannot start a fetch session or sync session.
/// </summary>
public enum FontRegistrationStreamStatus
{
    /// <summary>
    /// Up is 0, so a default-initialised value reads as Up, not Down.
    /// </summary>
    Up = 0,
    Down = 1,

    // Names the stream manager and the sync context use: a starting stream is up, an idle or
    // not yet started one is down.
    Starting = Up,
    Idle = Down,
    NotStarted = Down,
}
