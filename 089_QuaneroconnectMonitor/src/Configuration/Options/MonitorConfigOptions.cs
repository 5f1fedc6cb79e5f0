/*
 * Default monitor settings, overwritten by values bound from configuration; no ranges are checked
 * here.
 */
using Microsoft.Extensions.Configuration;

namespace Quanero.connectMonitor.Configuration.Options;

public class MonitorConfigOptions 
{
    /// <summary>
    /// The doubled braces in the interpolated string yield a literal {ExeExt} token, which the
    /// post-configure step resolves.
    /// </summary>
    public string ServicePath { get; set; }      = $"../connect-service/PelleMexService{{ExeExt}}";     // Path to the connect service
    public string UpdaterPath { get; set; }      = $"../connect-service/PelleMexUpdater{{ExeExt}}";     // Path to the connect updater
    public int BaseDelaySeconds { get; set; }       = 2;
    public int MaxDelaySeconds { get; set; }        = 60;
    public int MaxRetryAttempts { get; set; }       = 5;
    public int ResetRetryAfterStableMinutes { get; set; }    = 5;

    public MonitorConfigOptions ()
    {
        
    }
}
