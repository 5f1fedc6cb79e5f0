using System.IO.Abstractions;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.Config;
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Core;
using Quanero.Database.Core.Realm;
using Quanero.Database.Core.Unified;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;

namespace Backend.Tests.Database;

public class UnifiedDatabaseTests
{
    private sealed class TempFolders(string root) : IApplicationPathHelper
    {
        public string GetFolder(ApplicationFolder applicationFolder) => root;
        public string GetRelativePath(ApplicationFolder applicationFolder) => root;
    }

    // Keeps the vault in memory, as the secure store would across the two openings.
    private sealed class MemoryVault : IKeyValueVault
    {
        private readonly Dictionary<(VaultId, string), string> _values = new();
        public void SetValue(VaultId vault, string keyName, string value) => _values[(vault, keyName)] = value;
        public string? GetValue(VaultId vault, string keyName) => _values.GetValueOrDefault((vault, keyName));
        public void Delete(VaultId vault, string keyName) => _values.Remove((vault, keyName));
    }

    private sealed class StepOneToTwo(Func<Task> apply) : ISchemaMigrationStep<RealmMigrationParams>
    {
        public int FromVersion => 1;
        public int ToVersion => 2;
        public Task ApplyAsync(RealmMigrationParams migrationParams) => apply();
    }

    private static async Task<UnifiedDbSetup> OpenAsync(string root, IKeyManager keys)
    {
        var setup = new UnifiedDbSetup(new RealmDbSetup(new MigrationRunner(), new FileSystem()),
            new TempFolders(root), keys, Options.Create(new UnifiedDbConfigOptions()));
        await setup.SetupAsync();
        return setup;
    }

    [Fact]
    public async Task Records_written_through_the_repository_are_filtered_and_found_again_after_reopening()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var keys = new KeyManager(new KeyGenerator(), new MemoryVault(), NullLogger<KeyManager>.Instance);
        var now = DateTime.UtcNow;

        var repository = new FontVaultItemRepository(await OpenAsync(root, keys));
        repository.Add(new FontVaultItem("user-1", "md5-old", now.AddDays(-3)));
        repository.Add(new FontVaultItem("user-1", "md5-new", now));
        repository.Add(new FontVaultItem("user-2", "md5-other", now.AddDays(-3)));

        var deleted = repository.DeleteModifiedBefore("user-1", now.AddDays(-1));
        Assert.Equal("md5-old", Assert.Single(deleted).Md5);

        var reopened = new FontVaultItemRepository(await OpenAsync(root, keys));
        Assert.Equal(new[] { "md5-new", "md5-other" }, reopened.GetAll().Select(i => i.Md5).Order());
    }

    [Fact]
    public async Task A_failed_migration_step_leaves_the_file_at_its_old_version()
    {
        var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "test.realm");
        var setup = new RealmDbSetup(new MigrationRunner(), new FileSystem());
        await setup.SetupAsync(new RealmInitializationParams(path, 1, new[] { typeof(FontVaultItemDto) }, null));
        await setup.SetupAsync(new RealmInitializationParams(path, 2, new[] { typeof(FontVaultItemDto) }, null));

        var failed = await setup.MigrateAsync([new StepOneToTwo(() => throw new InvalidOperationException("step failed"))]);
        Assert.Equal(MigrationStatus.Failed, failed.Status);
        Assert.IsType<InvalidOperationException>(failed.Exception);

        var retried = await setup.MigrateAsync([new StepOneToTwo(() => Task.CompletedTask)]);
        Assert.Equal(MigrationStatus.Success, retried.Status);
    }
}
