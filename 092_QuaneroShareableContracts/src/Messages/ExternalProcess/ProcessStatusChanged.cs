using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Event message fired when a managed process status changes
/// </summary>
public record ProcessStatusChanged(
    string ServiceId,
    ProcessStatus OldStatus,
    ProcessStatus NewStatus,
    ProcessStatusInfo CurrentInfo) : ForwardMessageBase("ProcessStatus");
