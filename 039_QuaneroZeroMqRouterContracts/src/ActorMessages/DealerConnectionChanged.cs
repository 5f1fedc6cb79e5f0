/*
 * Reports a dealer's new status under the "DealerStatus" key, the same key its subscribe messages
 * use.
 */
using Quanero.Shareable.Contracts.Messages;
using Quanero.ZeroMqRouter.Contracts.Enums;

namespace Quanero.ZeroMqRouter.Contracts.ActorMessages;

public record DealerConnectionChanged(string DealerId, DealerStatus Status) : ForwardMessageBase("DealerStatus");
