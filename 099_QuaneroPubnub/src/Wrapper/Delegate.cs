/*
 * Caller-supplied handlers that receive parsed messages and status changes.
 */
using Quanero.Pubnub.Model;

namespace Quanero.Pubnub.Wrapper
{
    public delegate void MessageCallback(PubnubMessage message);
    public delegate void StatusCallback(PubnubStatus status);
}
