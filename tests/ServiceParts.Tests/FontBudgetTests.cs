using System.IO.Abstractions;
using Akka.Actor;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Quanero.Database.Actors.Unified;
using Quanero.Database.Contracts.Config;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core;
using Quanero.Database.Core.Realm;
using Quanero.Database.Core.Unified;
using Quanero.FontBudgetManagement.Contracts.Enums;
using Quanero.FontBudgetManagement.Contracts.Models;
using Quanero.FontBudgetManagement.Core.Services;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.SystemMetrics.Core;

namespace ServiceParts.Tests;

/// <summary>
/// Issue 11, font budget: 030's FontPerformanceService with 041's metrics of this machine, and
/// 030's FontBudgetDeactivationService against the unified database (013 repositories behind
/// 075's UnifiedDbWorkerActor, registered as CrudDb) with a probe as the font sync supervisor.
/// </summary>
public sealed class FontBudgetTests : Akka.TestKit.Xunit2.TestKit, IDisposable
{
    private readonly string _root = Directory.CreateTempSubdirectory("service-parts-db-").FullName;
    private readonly FontPerformanceService _performance =
        new(new SystemMetricsProvider(NullLogger<SystemMetricsProvider>.Instance), new SystemCapabilityEvaluator());

    [Fact]
    public async Task Deactivate_unused_deactivates_the_least_recently_used_fonts_not_in_documents_down_to_the_target()
    {
        var services = new ServiceCollection();
        services.AddSingleton<IUnifiedDbSetup>(await OpenDatabaseAsync());
        services.AddUnifiedRepositories();
        var sp = services.BuildServiceProvider();
        var records = sp.GetRequiredService<IFontActivationRecordRepository>();
        var now = DateTime.UtcNow;
        void Add(string name, int hoursAgo, FontActivationLockReason lockReason = FontActivationLockReason.None,
            FontActivationState state = FontActivationState.Activated) =>
            records.Add(new FontActivationRecord($"act-{name}", $"md5-{name}", $"/fonts/{name}.otf", $"Ps-{name}",
                FontSource.Remote, default, default, default, state, state, default, now,
                lockReason: lockReason, lastUserActionTime: now.AddHours(-hoursAgo)));
        // Eight activated faces: t1..t7 from oldest to newest use, t1 used in a document, n1
        // locked; one deactivated record that does not count.
        for (var i = 1; i <= 7; i++)
            Add($"t{i}", 100 - i);
        Add("n1", 200, FontActivationLockReason.AdminAccessNeeded);
        Add("d1", 300, state: FontActivationState.Deactivated);
        sp.GetRequiredService<IDocumentFontsDataRepository>().SaveDocumentFontsData(
            [new DocumentFontsData("doc-1-Ps-t1", "doc-1", "/docs/a.indd", "doc-md5", "Ps-t1", "InDesign", "20", false, "indesign")]);

        // Target 4 of the Balanced budget: 8 activated - 4 = 4 to deactivate.
        var balancedLimit = _performance.Evaluate(0).Budgets.Single(b => b.Mode == OperatingMode.Balanced).DynamicHardLimit;
        var resolver = new ActorDependencyResolver();
        resolver.AddActor(ActorRegistry.CrudDb, Sys.ActorOf(Props.CreateBy(new ServiceProducer<UnifiedDbWorkerActor>(sp))));
        var fontSync = CreateTestProbe();
        resolver.AddActor(ActorRegistry.FontSyncSupervisor, fontSync.Ref);
        var service = new FontBudgetDeactivationService(_performance, resolver,
            Options.Create(new DeactivateUnusedFontsOptions { HardLimitFraction = 4.5 / balancedLimit }),
            NullLogger<FontBudgetDeactivationService>.Instance);

        var run = service.DeactivateUnusedFontsAsync(new DeactivateUnusedFontsRequest { Mode = OperatingMode.Balanced });
        var sent = await fontSync.ExpectMsgAsync<DeactivateFonts>(TimeSpan.FromSeconds(20));
        fontSync.Reply(new FontActivationDeactivationResponse { Success = true });
        var response = await run;

        Assert.Null(response.Exception);
        Assert.True(response.Success);
        Assert.Equal(4, response.DeactivatedRecordsCount);
        Assert.Equal(new[] { "md5-t2", "md5-t3", "md5-t4", "md5-t5" },
            sent.DeactivateFontRequests.Select(f => f.FontMd5).Order());
    }

    private async Task<UnifiedDbSetup> OpenDatabaseAsync()
    {
        var keys = new KeyManager(new KeyGenerator(), new MemoryVault(), NullLogger<KeyManager>.Instance);
        var setup = new UnifiedDbSetup(new RealmDbSetup(new MigrationRunner(), new FileSystem()),
            new TempFolders(_root), keys, Options.Create(new UnifiedDbConfigOptions()));
        await setup.SetupAsync();
        return setup;
    }

    private sealed class TempFolders(string root) : IApplicationPathHelper
    {
        public string GetFolder(ApplicationFolder applicationFolder) => root;
        public string GetRelativePath(ApplicationFolder applicationFolder) => root;
    }

    private sealed class MemoryVault : IKeyValueVault
    {
        private readonly Dictionary<(VaultId, string), string> _values = new();
        public void SetValue(VaultId vault, string keyName, string value) => _values[(vault, keyName)] = value;
        public string? GetValue(VaultId vault, string keyName) => _values.GetValueOrDefault((vault, keyName));
        public void Delete(VaultId vault, string keyName) => _values.Remove((vault, keyName));
    }

    /// <summary>Creates the actor from the container, as the service's Akka DI does.</summary>
    private sealed class ServiceProducer<T>(IServiceProvider sp) : IIndirectActorProducer where T : ActorBase
    {
        public Type ActorType => typeof(T);
        public ActorBase Produce() => ActivatorUtilities.CreateInstance<T>(sp);
        public void Release(ActorBase actor) { }
    }

    void IDisposable.Dispose()
    {
        base.Dispose();
        Directory.Delete(_root, recursive: true);
    }
}
