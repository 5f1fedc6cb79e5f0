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
    DocumentFontsDataActor,
    FetchFontMetadataActor,
    FontStorageActor,

    // Other spellings used by callers; they share the values above, so an actor registered under
    // one spelling resolves under all of them. Add new distinct members above this block.
    AuthManager = AuthManagerActor,
    AuthManagerSupervisor = AuthManagerActor,
    FontDownload = FontDownloadActor,
    FontDownloadPubSubHandler = FontDownloadActor,
    FontVault = FontVaultActor,
    CrudDb = CrudDbActor,
    CrudDatabaseActor = CrudDbActor,
    CRUDDatabaseActor = CrudDbActor,
    CrudDatabaseActor1 = CrudDbActor,
    CrudDatabaseHandler = CrudDbActor,
    SqliteActor = CrudDbActor,
    UserProcessingFontsCrudDbActor = CrudDbActor,
    InstalledFontDatabaseActor = CrudDbActor,
    FontActivationRecordActor = CrudDbActor,
    ActivationTable = CrudDbActor,
    RequestTable = CrudDbActor,
    FontDetailsMetaCrudRepository = CrudDbActor,
    DbSupervisorActor = CrudDbActor,
    DatabaseSupervisor = CrudDbActor,
    FontSyncActor = FontSyncSupervisor,
    Sync = FontSyncSupervisor,
    SynchronizerClient = FontSyncSupervisor,
    PubnubSupervisor = PubnubActor,
    PubnubSubActor = PubnubActor,
    PubnubMessageConsumer = PubnubActor,
    HelperService = HelperServiceBridgeActor,
    ZeroMqRouterSupervisorActor = ZeroMqRouterSupervisor,
    ZeroMqDealerSupervisorActor = ZeroMqDealerSupervisor,
    ZeroMqDealerActor = ZeroMqDealerSupervisor,
    ZeroMQSupervisor = ZeroMqDealerSupervisor,
    ExternalProcessSupervisor = ExternalProcessManagerActor,
    SystemIOBridgeActor = SystemIOBridgeSupervisor,
    Analytics = AnalyticsActor,
    AnalyticsSupervisor = AnalyticsActor,
    AdobeAnalytics = AnalyticsActor,
    AdobeAnalyticsActor = AnalyticsActor,
    OfflineState = OfflineStateActor,
    OfflineSupervisor = OfflineStateActor,
    InstalledFonts = InstalledFontsSupervisor,
    InstalledFontsActor = InstalledFontsSupervisor,
    InstalledFontsMonitoringSupervisor = InstalledFontsSupervisor,
    NotificationService = NotificationServiceSupervisor,
    NotificationServiceSupervisorActor = NotificationServiceSupervisor,
    BackgroundServicesStateActor = BackgroundServiceStateActor,
    AuditEventsWorker = AuditEventWorker,
    AuditEventWorkerActor = AuditEventWorker,
    AuditEvent = AuditEventWorker,
    AuditEventActor = AuditEventWorker,
}
