// Replaces the unserved package PubnubApi: the results handed to listeners and callers
// (PNStatus, PNErrorData, PNMessageResult, PNSignalResult, PNTimeResult) and their enums.
namespace PubnubApi;

public enum PNStatusCategory
{
    PNUnknownCategory,
    PNConnectedCategory,
    PNReconnectedCategory,
    PNAcknowledgmentCategory,
    PNNetworkIssuesCategory,
    PNCancelledCategory,
    PNBadRequestCategory,
    PNAccessDeniedCategory,
    PNMalformedResponseCategory
}

public enum PNOperationType
{
    None,
    PNSubscribeOperation,
    PNHeartbeatOperation,
    PNTimeOperation
}

public class PNErrorData
{
    public PNErrorData(string information, Exception? throwable)
    {
        Information = information;
        Throwable = throwable;
    }

    public string Information { get; }
    public Exception? Throwable { get; }
}

public class PNStatus
{
    public PNStatusCategory Category { get; set; }
    /// <summary>HTTP status code of the request; 0 when no answer arrived.</summary>
    public int StatusCode { get; set; }
    public bool Error { get; set; }
    public PNErrorData? ErrorData { get; set; }
    public PNOperationType Operation { get; set; }
    public List<string> AffectedChannels { get; set; } = [];
    public string? Origin { get; set; }
    /// <summary>The URL of the request this status reports.</summary>
    public object? AdditonalData { get; set; }
}

public class PNMessageResult<T>
{
    public T Message { get; set; } = default!;
    public string Channel { get; set; } = string.Empty;
}

public class PNSignalResult<T>
{
    public T Message { get; set; } = default!;
    public string Channel { get; set; } = string.Empty;
}

public class PNTimeResult
{
    public long Timetoken { get; set; }
    public PNStatus Status { get; set; } = new();
}
