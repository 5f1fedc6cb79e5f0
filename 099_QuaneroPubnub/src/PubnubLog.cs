using PubnubApi;

using Microsoft.Extensions.Logging;

namespace Quanero.Pubnub
{
    /// <summary>
    /// Forwards the SDK's log lines (LogVerbosity BODY) to ILogger at debug level.
    /// </summary>
    public class PubnubLog : IPubnubLog
    {
        readonly ILogger<PubnubLog> logger;

        public PubnubLog(ILogger<PubnubLog> logger)
        {
            this.logger = logger;
        }

        public void WriteToLog(string logText)
        {
            logger.LogDebug("Pubnub Log {Msg}", logText);
        }
    }
}
