/*
 * Defines the font bridge Realm database for BaseDbSetup: the DTO types that make up its schema,
 * the file name and location, and the name of its encryption key. The schema version, the
 * delete-on-migration flag and whether the file is encrypted all come from configuration.
 * InitializeAsync gathers the path, version, schema and optional key into
 * RealmInitializationParams and hands them to the Realm setup.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Realms.Schema;
using Quanero.Database.Contracts.Config;
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Database.Core.FontBridge;

public class FontBridgeDbSetup : BaseDbSetup, IFontBridgeDbSetup
{
    private readonly FontBridgeDbConfigOptions _config;

    public FontBridgeDbSetup(
        IRealmDbSetup realmDbSetup,
        IApplicationPathHelper applicationPathHelper,
        IKeyManager keyManager,
        IOptions<FontBridgeDbConfigOptions> configOptions)
        : base(realmDbSetup, applicationPathHelper, keyManager)
    {
        // The options value is read once here, so this instance does not see later changes to the
        // bound configuration.
        _config = configOptions.Value;
    }

    /// <summary>
    /// Each access builds a new Type array, which converts implicitly to RealmSchema. Only the DTOs
    /// listed here belong to the Realm file.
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
        typeof(FontBridgeConfigRecordDto),
        typeof(AuditRequestDto),
        typeof(FontVaultItemDto)
    };

    protected override string DbFileName => "fontbridge.realm";
    protected override string DbEncryptionKeyName => "FontBridgeDbEncryptionKey";
    /// <summary>
    /// Both this value and DeleteIfMigrationNeeded are read from configuration on each access
    /// rather than fixed in code.
    /// </summary>
    protected override int DbVersion => _config.SchemaVersion;
    protected override bool DeleteIfMigrationNeeded => _config.DeleteIfMigrationNeeded;

    public override string GetDbPath()
    {
        // The file sits directly in the application data folder, for example
        // <ApplicationData>/fontbridge.realm.
        return Path.Combine(ApplicationPathHelper.GetFolder(ApplicationFolder.ApplicationData), DbFileName);
    }

    protected override async Task InitializeAsync()
    {
        var dbPath = GetDbPath();
        // A key is fetched or created only when IsEncrypted is set. Otherwise null is passed and
        // the Realm is opened without encryption.
        var encryptionKey = _config.IsEncrypted ? GetOrCreateEncryptionKey() : null;
        var realmInitializationParams = new RealmInitializationParams(
            dbPath, DbVersion, Schema, EncryptionKey: encryptionKey);
        await RealmDbSetup.SetupAsync(realmInitializationParams);
    }
}
