/*
 * Carries a new background service state and its change time, tagged with a name string passed to
 * ForwardMessageBase.
 */
using System;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public record BackgroundServiceStateChanged(
    string NewState,
    DateTime StateModifiedAt) : ForwardMessageBase("BackgroundServiceStateChanged");
