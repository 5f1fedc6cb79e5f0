using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Realms.Schema;

namespace Quanero.Database.Core;

/// <summary>
/// Common part of the Realm database setups: each one names its file, schema, version and key, and
/// hands opening, migrating and deleting to the shared <see cref="IRealmDbSetup"/>.
/// </summary>
public abstract class BaseDbSetup(IRealmDbSetup realmDbSetup, IApplicationPathHelper applicationPathHelper, IKeyManager keyManager)
{
    protected IRealmDbSetup RealmDbSetup { get; } = realmDbSetup;
    protected IApplicationPathHelper ApplicationPathHelper { get; } = applicationPathHelper;
    protected IKeyManager KeyManager { get; } = keyManager;

    protected abstract RealmSchema Schema { get; }
    protected abstract string DbFileName { get; }
    protected abstract string DbEncryptionKeyName { get; }
    protected abstract int DbVersion { get; }
    protected abstract bool DeleteIfMigrationNeeded { get; }

    /// <summary>
    /// Steps run when the file's schema version is older than <see cref="DbVersion"/>; none by
    /// default.
    /// </summary>
    protected virtual IEnumerable<ISchemaMigrationStep<RealmMigrationParams>> MigrationSteps => [];

    public abstract string GetDbPath();

    public virtual async Task SetupAsync()
    {
        await InitializeAsync();
        await DeleteDbOnMigrationErrorIfEnabled();
    }

    public virtual async Task ResetAsync()
    {
        TryDelete();
        await InitializeAsync();
    }

    public virtual Task<MigrationResult> MigrateAsync() => RealmDbSetup.MigrateAsync(MigrationSteps);

    public virtual global::Realms.Realm CreateConnection() => RealmDbSetup.CreateConnection();

    /// <summary>
    /// Hands the file's path, version, schema and key to <see cref="RealmDbSetup"/>.
    /// </summary>
    protected virtual Task InitializeAsync()
        => RealmDbSetup.SetupAsync(new RealmInitializationParams(GetDbPath(), DbVersion, Schema, GetOrCreateEncryptionKey()));

    /// <summary>
    /// When enabled, a failed migration deletes the file and sets the database up afresh.
    /// </summary>
    protected async Task DeleteDbOnMigrationErrorIfEnabled()
    {
        if (!DeleteIfMigrationNeeded)
        {
            return;
        }

        var result = await MigrateAsync();
        if (result.Status == MigrationStatus.Failed)
        {
            await ResetAsync();
        }
    }

    protected virtual void TryDelete()
    {
        try
        {
            RealmDbSetup.Delete();
        }
        catch (Exception)
        {
            // ignored
        }
    }

    /// <summary>
    /// The stored key of this database in the primary vault; created on first use.
    /// </summary>
    protected string GetOrCreateEncryptionKey()
    {
        var keyRetrieval = new KeyRetrievalInput
        {
            KeyName = DbEncryptionKeyName,
            Length = 64,
            KeyType = KeyType.SecureRandom,
            UseIfExists = true,
            VaultToUse = VaultId.Primary
        };

        return KeyManager.GetOrCreateKey(keyRetrieval).Key;
    }
}
