namespace Quanero.ConnectService.Configuration.Options;

/// <summary>
/// Represents configuration options for the ConnectService, including polling intervals and workspace switch settings.
/// </summary>
public class ConnectServiceConfigOptions
{
    /// <summary>
    /// Defaults to 4000 ms, four seconds between workspace-switch polls.
    /// </summary>
    public int WorkspaceSwitchPollingPeriodInMilliseconds { get; set; } = 4000;
}
