// Replaces the unserved package PubnubApi: the client settings (PNConfiguration, UserId, Proxy,
// RetryConfiguration and the option enums) of both API generations the parts use.
using System.Net;

namespace PubnubApi;

public class UserId
{
    private readonly string _value;

    public UserId(string value) => _value = value;

    public override string ToString() => _value;
}

public class PNConfiguration
{
    public PNConfiguration(UserId userId) => UserId = userId;

    public UserId UserId { get; }

    public string SubscribeKey { get; set; } = string.Empty;

    /// <summary>
    /// Host[:port] of the PubNub service (or its stand-in). An Origin that already carries a
    /// scheme ("http://127.0.0.1:5080") is used as given; otherwise Secure picks https or http.
    /// </summary>
    public string Origin { get; set; } = string.Empty;

    public bool Secure { get; set; }

    /// <summary>Newer API: how failed subscribe requests are retried.</summary>
    public RetryConfiguration? RetryConfiguration { get; set; }

    /// <summary>Older API: retry policy for failed subscribe requests.</summary>
    public PNReconnectionPolicy ReconnectionPolicy { get; set; } = PNReconnectionPolicy.NONE;

    public PNHeartbeatNotificationOption HeartbeatNotificationOption { get; set; } =
        PNHeartbeatNotificationOption.Failures;

    /// <summary>Newer API: lowest level passed to loggers set with Pubnub.SetLogger.</summary>
    public PubnubLogLevel LogLevel { get; set; } = PubnubLogLevel.None;

    /// <summary>Older API: log lines go to PubnubLog when this is BODY.</summary>
    public PNLogVerbosity LogVerbosity { get; set; } = PNLogVerbosity.NONE;

    public IPubnubLog? PubnubLog { get; set; }

    /// <summary>Older API: proxy used when the client creates its own HTTP service.</summary>
    public Proxy? Proxy { get; set; }

    internal string BaseUrl()
    {
        string origin = Origin.TrimEnd('/');
        return origin.Contains("://", StringComparison.Ordinal)
            ? origin
            : (Secure ? "https://" : "http://") + origin;
    }
}

/// <summary>An HTTP proxy with optional credentials.</summary>
public class Proxy : WebProxy
{
    public Proxy(Uri address) : base(address)
    {
    }
}

public class RetryConfiguration
{
    private RetryConfiguration(TimeSpan delay, int maximumRetry)
    {
        Delay = delay;
        MaximumRetry = maximumRetry;
    }

    public TimeSpan Delay { get; }

    public int MaximumRetry { get; }

    /// <summary>Retries after a fixed delay, at most maximumRetry times in a row.</summary>
    public static RetryConfiguration Linear(int delayInSeconds, int maximumRetry) =>
        new(TimeSpan.FromSeconds(delayInSeconds), maximumRetry);
}

public enum PNReconnectionPolicy
{
    NONE,
    /// <summary>Retries every 3 seconds without limit.</summary>
    LINEAR
}

public enum PNHeartbeatNotificationOption
{
    None,
    /// <summary>Only failed requests are reported.</summary>
    Failures,
    /// <summary>Every completed subscribe poll is also reported (status code 200).</summary>
    All
}
