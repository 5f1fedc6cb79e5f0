/*
 * Adapts PubNub's IPubnubLogger onto Microsoft.Extensions.Logging, forwarding each SDK message at
 * the matching level.
 */
using Microsoft.Extensions.Logging;
using PubnubApi;

namespace Quanero.Pubnub.Core;

public class PubnubLogger(ILogger<PubnubLogger> logger) : IPubnubLogger
{
    /// <summary>
    /// The named {Msg} placeholder lets structured logging providers capture the SDK text as a
    /// property rather than as part of the template.
    /// </summary>
    private const string PubnubLogMessageTemplate = "Pubnub Log {Msg}";

    public void Debug(string logMessage) => logger.LogDebug(PubnubLogMessageTemplate, logMessage);

    public void Error(string logMessage) => logger.LogError(PubnubLogMessageTemplate, logMessage);

    public void Info(string logMessage) => logger.LogInformation(PubnubLogMessageTemplate, logMessage);

    public void Trace(string logMessage) => logger.LogTrace(PubnubLogMessageTemplate, logMessage);

    public void Warn(string logMessage) => logger.LogWarning(PubnubLogMessageTemplate, logMessage);
}
