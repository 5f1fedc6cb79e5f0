namespace Quanero.Shareable.Contracts.Messages;

/// <summary>
/// Asks a cool-down queue actor to drop what it holds and start over.
/// </summary>
public record ResetCoolDownQueueMessage;
