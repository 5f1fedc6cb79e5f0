/*
 * Registers the unified database's repositories with the dependency injection container. Each is
 * added as a singleton under its contract interface, so all consumers in one container share a
 * single instance. The container builds the instances lazily when they are first resolved, so the
 * order of these lines does not matter even where one repository takes others as constructor
 * arguments.
 */
using Microsoft.Extensions.DependencyInjection;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Core.Unified;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Returns the same collection so calls can be chained. Calling it twice adds duplicate
    /// registrations, and resolving a single service then returns the last one added.
    /// </summary>
    public static IServiceCollection AddUnifiedRepositories(
        this IServiceCollection services)
    {
        // The user details repository declares no interface of its own, so it is registered under
        // the generic entity repository contract.
        services.AddSingleton<IEntityRepository<UserDetails>, UserDetailsRepository>();
        services.AddSingleton<IFontActivationRequestsRepository, FontActivationRequestsRepository>();
        services.AddSingleton<IFontActivationRecordRepository, FontActivationRecordRepository>();
        services.AddSingleton<IFontCacheRecordRecordRepository, FontCacheRecordRepository>();
        services.AddSingleton<IFontDownloadRequestRepository, FontDownloadRequestRepository>();
        services.AddSingleton<IUserSyncedAssetsRepository, UserSyncedAssetsRepository>();
        services.AddSingleton<IFontMetaDataRepository, FontMetaDataRepository>();
        services.AddSingleton<IDocumentFontsDataRepository, DocumentFontsDataRepository>();
        services.AddSingleton<ISessionRepository, SessionRepository>();
        services.AddSingleton<IFontCleanUpProgressRepository, FontCleanUpProgressRepository>();
        services.AddSingleton<IUserTempActivationRecordRepository, UserTempActivationRecordRepository>();
        // This repository needs the synced-assets, activation-requests and activation-record
        // repositories, which are all registered in this method.
        services.AddSingleton<ISyncProgressRepository, SyncProgressRepository>();
        services.AddSingleton<IOfflineStateRepository, OfflineStateRepository>();
        services.AddSingleton<IOfflineFontRecordRepository, OfflineFontRecordRepository>();
        services.AddSingleton<IInstalledFontsMetaDataRepository, InstalledFontsMetaDataRepository>();
        services.AddSingleton<IFontSyncUnsyncRequestsRepository, FontSyncUnsyncRequestsRepository>();
        services.AddSingleton<IAuditRequestRepository, AuditRequestRepository>();
        services.AddSingleton<IAppDeprecatedBlockedRepository, AppDeprecatedBlockedRepository>();
        services.AddSingleton<IActiveFontConflictsRepository, ActiveFontConflictsRepository>();
        services.AddSingleton<IFontConflictResolutionAttemptRepository, FontConflictResolutionAttemptRepository>();
        services.AddSingleton<IUserFontPreferenceRepository, UserFontPreferenceRepository>();
        services.AddSingleton<IFontBridgeConfigRepository, FontBridgeConfigRepository>();
        services.AddSingleton<IFontVaultItemRepository, FontVaultItemRepository>();
        return services;
    }
}
