/*
 * Health reply carrying either a PubNub status or the caught exception, never both.
 */
using System;
using PubnubApi;

namespace Quanero.Pubnub.Actor.Message.Response;

public class ResponsePubnubHealth
{
    public PNStatus? Status { get; }
    public Exception? Error { get; }
    public ResponsePubnubHealth(PNStatus status) => Status = status;

    public ResponsePubnubHealth(Exception error) => Error = error;
}
