/*
 * Configures and opens the unified Realm database. The schema lists the DTO types it stores, and
 * the file name, schema version, optional encryption key and migration policy are supplied to the
 * base setup. SetupAsync reuses the stored folder name and key, then calls the base step for
 * migration errors. ResetAsync deletes the database first and initializes with UseIfExists set to
 * false. Both methods wrap unexpected exceptions in DbException and let DbException pass through
 * unchanged. The folder name and the encryption key are both obtained from the key manager, from
 * different vaults.
 */
using Microsoft.Extensions.Options;

using Quanero.Database.Contracts.Config;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Errors;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Dto.Unified;

using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;

using System;
using System.IO;
using System.Threading.Tasks;

using Realms.Schema;

namespace Quanero.Database.Core.Unified;

/// <summary>
/// This class represents the setup for the unified Realm database
/// It is responsible for initializing the database and providing a connection to it
/// </summary>
public class UnifiedDbSetup : BaseDbSetup, IUnifiedDbSetup
{
    /// <summary>
    /// This is the name under which the key manager keeps the generated folder name. The database
    /// folder is a GUID-type key rather than a fixed path.
    /// </summary>
    private const string DbFolderKeyName = "UnifiedDbFolder";
    private readonly UnifiedDbConfigOptions _config;

    /// <summary>
    /// Constructor for the unified database setup
    /// </summary>
    /// <param name="realmDbSetup">The realm database setup</param>
    /// <param name="applicationPathHelper">The application path helper</param>
    /// <param name="keyManager">The key manager for encryption keys</param>
    /// <param name="unifiedDbConfigOptions">The unified database configuration options</param>
    public UnifiedDbSetup(
        IRealmDbSetup realmDbSetup,
        IApplicationPathHelper applicationPathHelper,
        IKeyManager keyManager,
        IOptions<UnifiedDbConfigOptions> unifiedDbConfigOptions)
        : base(realmDbSetup, applicationPathHelper, keyManager) => _config = unifiedDbConfigOptions.Value;

    /// <summary>
    /// A type missing from this list cannot be stored in this realm. The getter builds a new schema
    /// from the array on every access.
    /// </summary>
    protected override RealmSchema Schema => new Type[]
    {
        typeof(FontActivationRequestDto),
        typeof(FontActivationRecordDto),
        typeof(UserDetailsDto),
        typeof(FontCacheRecordDto),
        typeof(FontDownloadRequestDto),
        typeof(UserSyncedAssetDto),
        typeof(FontMetaDataDto),
        typeof(DocumentFontsDataDto),
        typeof(SessionRecordDto),
        typeof(SessionUserInfoDto),
        typeof(FontCleanUpProgressDto),
        typeof(UserTempActivationRecordDto),
        typeof(SyncProgressDto),
        typeof(OfflineStateRecordDto),
        typeof(OfflineFontRecordDto),
        typeof(InstalledFontsMetaDataDto),
        typeof(FontSyncUnsyncRequestDto),
        typeof(ActiveFontConflictsDto),
        typeof(ActiveFontConflictRecordDto),
        typeof(FontConflictResolutionAttemptDto),
        typeof(FontConflictResolutionAttemptItemDto),
        typeof(ResolutionDetailsDto),
        typeof(UserFontPreferenceDto),
        typeof(AppDeprecatedBlockedStateDto),
        typeof(FontBridgeConfigRecordDto),
        typeof(AuditRequestDto),
        typeof(FontVaultItemDto)
    };

    /// <inheritdoc />
    protected override string DbFileName => "unified.realm";


    /// <inheritdoc />
    protected override string DbEncryptionKeyName => "UnifiedDbEncryptionKey";

    /// <inheritdoc />
    protected override int DbVersion => _config.SchemaVersion;

    /// <inheritdoc />
    protected override bool DeleteIfMigrationNeeded => _config.DeleteIfMigrationNeeded;

    /// <inheritdoc />
    public override async Task SetupAsync()
    {
        try
        {
            // The stored folder name and key are reused so that they point at the database already
            // on disk. A different key could not open an existing encrypted file.
            await InitializeAsync(useExistingKeys: true);
            await DeleteDbOnMigrationErrorIfEnabled();
        }
        catch (Exception ex) when (ex is not DbException)
        {
            // Only exceptions other than DbException are wrapped, so a DbException from deeper
            // layers reaches the caller without being nested.
            throw new DbException("Failed to setup database", ex);
        }
    }

    /// <inheritdoc />
    public override async Task ResetAsync()
    {
        try
        {
            // TryDelete swallows any deletion error, so the reset still goes on to initialize even
            // if the old file could not be removed.
            TryDelete();
            // Passing false asks the key manager not to reuse the stored folder name and key.
            await InitializeAsync(useExistingKeys: false);
        }
        catch (Exception ex) when (ex is not DbException)
        {
            throw new DbException("Failed to reset database", ex);
        }
    }

    /// <inheritdoc />
    public override string GetDbPath()
    {
        // This builds the same pieces as InitializeAsync: the application data folder, the stored
        // folder key and unified.realm. Both methods must build the path the same way.
        var appDir = ApplicationPathHelper.GetFolder(ApplicationFolder.ApplicationData);
        var dbFolder = GetDbFolder(useIfExists: true);
        var dbPath = Path.Combine(appDir, dbFolder, DbFileName);
        return dbPath;
    }

    protected override void TryDelete()
    {
        try
        {
            // Any exception here is ignored, so callers get no sign that the file may still exist.
            RealmDbSetup.Delete();
        }
        catch (Exception)
        {
            // ignored
        }
    }

    protected virtual async Task InitializeAsync(bool useExistingKeys)
    {
        var appDir = ApplicationPathHelper.GetFolder(ApplicationFolder.ApplicationData);
        var dbFolder = GetDbFolder(useExistingKeys);

        // The key is null when the configuration disables encryption.
        var @params = new RealmInitializationParams(
            Path.Combine(appDir, dbFolder, DbFileName),
            DbVersion,
            Schema,
            _config.IsEncrypted ? GetEncryptionKey(useExistingKeys) : null,
            DbCreationMode.CreateIfMissing);

        await RealmDbSetup.SetupAsync(@params);
    }

    protected virtual string GetEncryptionKey(bool useIfExists)
    {
        // A 64-length secure random key is requested from the primary vault.
        var keyRetrieval = new KeyRetrievalInput
        {
            KeyName = DbEncryptionKeyName,
            Length = 64,
            KeyType = KeyType.SecureRandom,
            UseIfExists = useIfExists,
            VaultToUse = VaultId.Primary
        };
        var key = KeyManager.GetOrCreateKey(keyRetrieval);

        return key.Key;
    }

    protected virtual string GetDbFolder(bool useIfExists)
    {
        // A 16-length GUID-type key is requested from the temporary vault. GetDbPath and
        // InitializeAsync both resolve the folder through this key, so they agree only while the
        // stored key is kept.
        var keyRetrieval = new KeyRetrievalInput
        {
            KeyName = DbFolderKeyName,
            Length = 16,
            KeyType = KeyType.Guid,
            UseIfExists = useIfExists,
            VaultToUse = VaultId.Temporary
        };
        var key = KeyManager.GetOrCreateKey(keyRetrieval);

        return key.Key;
    }
}
