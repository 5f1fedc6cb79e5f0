/*
 * Logs delivery problems from the Akka event stream when monitoring is enabled in configuration.
 * The constructor turns the configured level name into a LogLevel, and if monitoring is enabled it
 * subscribes Self to DeadLetter, Dropped and UnhandledMessage and registers one handler per type.
 * Each handler logs the message type, sender, recipient and the message itself. Suppressed dead
 * letters log at Debug, dead letters at Warning, dropped messages at Error, and unhandled messages
 * at the configured level. When monitoring is disabled the actor swallows everything, and PostStop
 * unsubscribes only if the subscription was made.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Shareable.Contracts.Configurations;

namespace Quanero.Shareable.Actors;

public class ActorSystemMonitor : ReceiveActor
{
    private readonly ILoggingAdapter _logger;
    private readonly LogLevel _unhandledMessageLogLevel;
    /// <summary>
    /// Set only in the enabled branch, so PostStop of a disabled monitor does not touch the event
    /// stream.
    /// </summary>
    private readonly bool _isSubscribed;

    public ActorSystemMonitor(IOptions<AkkaMonitoringConfig> options)
    {
        _logger = Context.GetLogger();

        var config = options.Value;

        // Parsed even when monitoring is disabled, so the readonly field is always assigned.
        _unhandledMessageLogLevel = ParseLogLevel(config.UnhandledMessageLogLevel);

        if (config.Enabled)
        {
            _logger.Info("ActorSystemMonitor starting - monitoring enabled");
            
            // Subscribe to system-wide critical events
            Context.System.EventStream.Subscribe(Self, typeof(DeadLetter));
            Context.System.EventStream.Subscribe(Self, typeof(Dropped));
            Context.System.EventStream.Subscribe(Self, typeof(UnhandledMessage));
            _isSubscribed = true;
            
            Receive<SuppressedDeadLetter>(HandleSuppressedDeadLetter);
            Receive<DeadLetter>(HandleDeadLetter);
            Receive<Dropped>(HandleDropped);
            Receive<UnhandledMessage>(HandleUnhandledMessage);
        }
        else
        {
            _logger.Info("ActorSystemMonitor starting - monitoring disabled, actor will be no-op");
            
            // Consuming every message keeps messages sent to a disabled monitor from being
            // republished as UnhandledMessage events.
            ReceiveAny(_ => { });
        }
    }
    
    private void HandleDeadLetter(DeadLetter deadLetter)
    {
        _logger.Warning(
            "DeadLetter: Message [{MessageType}] from [{Sender}] to [{Recipient}] was not delivered. Message: {Message}",
            deadLetter.Message.GetType().Name,
            deadLetter.Sender,
            deadLetter.Recipient,
            deadLetter.Message);

    }
    
    private void HandleSuppressedDeadLetter(SuppressedDeadLetter suppressed)
    {
        _logger.Debug(
            "SuppressedDeadLetter: Message [{MessageType}] from [{Sender}] to [{Recipient}] (expected during shutdown). Message: {Message}",
            suppressed.Message.GetType().Name,
            suppressed.Sender,
            suppressed.Recipient,
            suppressed.Message);
    }
    
    private void HandleDropped(Dropped dropped)
    {
        _logger.Error(
            "Dropped: Message [{MessageType}] from [{Sender}] to [{Recipient}] due to mailbox overflow - system overload detected. Message: {Message}",
            dropped.Message.GetType().Name,
            dropped.Sender,
            dropped.Recipient,
            dropped.Message);
    }

    private void HandleUnhandledMessage(UnhandledMessage unhandled)
    {
        // The level comes from configuration, unlike the other handlers whose levels are fixed.
        _logger.Log(
            _unhandledMessageLogLevel,
            "UnhandledMessage: Message [{MessageType}] from [{Sender}] to [{Recipient}] was not handled. Message: {Message}",
            new object[]
            {
                unhandled.Message.GetType().Name,
                unhandled.Sender,
                unhandled.Recipient,
                unhandled.Message
            });
    }

    protected override void PostStop()
    {
        // Unsubscribe from events
        if (_isSubscribed)
        {
            // One call drops all three subscriptions held by Self.
            Context.System.EventStream.Unsubscribe(Self);
            _logger.Info("ActorSystemMonitor stopped - unsubscribed from event stream");
        }
        
        base.PostStop();
    }

    /// <summary>
    /// Matching ignores case through ToUpperInvariant. TRACE folds into Debug and CRITICAL into
    /// Error. Null, empty or unrecognised names fall back to Warning; for example "info" becomes
    /// "INFO" and maps to InfoLevel.
    /// </summary>
    private static LogLevel ParseLogLevel(string? logLevelString)
    {
        return logLevelString?.ToUpperInvariant() switch
        {
            "TRACE" or "DEBUG" => LogLevel.DebugLevel,
            "INFORMATION" or "INFO" => LogLevel.InfoLevel,
            "WARN" or "WARNING" => LogLevel.WarningLevel,
            "ERROR" or "CRITICAL" => LogLevel.ErrorLevel,
            _ => LogLevel.WarningLevel
        };
    }
}
