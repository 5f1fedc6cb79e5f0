namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to enforce sync refresh by restarting sync streams regardless of on/off state
/// </summary>
public class RefreshSync
{
}
