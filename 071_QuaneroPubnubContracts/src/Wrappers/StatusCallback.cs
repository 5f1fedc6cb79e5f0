/*
 * Delegate for status events, receiving a PubnubStatus snapshot.
 */
using Quanero.Pubnub.Contracts.Model;

namespace Quanero.Pubnub.Contracts.Wrappers;

public delegate void StatusCallback(PubnubStatus status);
