/*
 * Answers a state query with the state text and the time it last changed.
 */
using System;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record GetBackgroundServiceStateResponse(string State, DateTime StateModifiedAt);
