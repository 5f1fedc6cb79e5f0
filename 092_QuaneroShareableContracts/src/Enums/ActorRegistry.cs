namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Unique identifier for registered actors in the actor registry.
/// Each identifier represents a distinct actor that can be referenced and communicated with.
/// </summary>
/// <remarks>
/// This registry is used to avoid circular dependencies when actors need to communicate.
/// Instead of direct references, actors can use dependency resolution to get IActorRef
/// instances using these identifiers.
/// </remarks>
public enum ActorRegistry
{
    /// <summary>
    /// Members take implicit values from zero in order; inserting or reordering shifts the numbers
    /// of all later ones.
    /// </summary>
    AuthManagerActor,
    FontDownloadActor,
    FontVaultActor,
    CrudDbActor,
    FontSyncSupervisor,
    PubnubActor,
    HelperServiceBridgeActor,
    ZeroMqRouterSupervisor,
    ZeroMqDealerSupervisor,
    ExternalProcessManagerActor,
    SystemIOBridgeSupervisor,
    AnalyticsActor,
    OfflineStateActor,
    InstalledFontsSupervisor,
    FontBudgetManagementActor,
    NotificationServiceSupervisor,
    BackgroundServiceStateActor,
    FontBridgeAuthActor,
    PluginManagementSupervisor,
    IWorkDocumentMonitor,
    /// <summary>
    /// The trailing comma lets new members be appended without touching this line.
    /// </summary>
    AuditEventWorker,
}
