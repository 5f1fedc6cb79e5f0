namespace Quanero.ZeroMqRouter;

/// <summary>
/// Kind of failure reported in a routing error.
/// </summary>
public enum RouterErrorCode
{
    SocketBindFailed,
    ReceiveFailed,
    InvalidMessage,
    DealerNotFound,
    DealerLimitReached,
    SendFailed
}
