using Akka.Actor;
using Features.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Quanero.Database.Actors;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.FontBudgetManagement.Contracts.Enums;
using Quanero.FontBudgetManagement.Contracts.Interfaces;
using Quanero.FontBudgetManagement.Contracts.Models;
using Quanero.FontBudgetManagement.Core.Services;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;

namespace Features.Tests.FontBudget;

/// <summary>
/// Which fonts deactivate-unused picks: 030's FontBudgetDeactivationService from the service's
/// container, over the unified database behind the service's DbSupervisorActor (as InitActor
/// creates it), with a probe as the font sync supervisor. Only the budget fraction is the test's.
/// </summary>
public class FontBudgetTests : Akka.TestKit.Xunit2.TestKit, IClassFixture<ServiceFixture>
{
    private readonly IServiceProvider _services;

    public FontBudgetTests(ServiceFixture service) : base(service.ActorSystemSetup(), "font-budget")
    {
        _services = service.Services;
    }

    [Fact]
    public async Task Deactivate_unused_deactivates_the_least_recently_used_fonts_not_in_documents_down_to_the_target()
    {
        var resolver = _services.GetRequiredService<IActorDependencyResolver>();
        // Created under the name and registry key InitActor uses, so the service's code finds it
        // through the resolver.
        var db = Sys.ActorOf(_services.GetRequiredService<IActionActorWrapper>().CreateProps<DbSupervisorActor>(Sys), "DbSupervisorActor");
        resolver.AddActor(ActorRegistry.DbSupervisorActor, db);
        // The unified database must be initialized before the repositories below write to it.
        await db.Ask<InitializeDbResponse>(new InitializeDb(DbId.UnifiedDb), TimeSpan.FromSeconds(20));
        var fontSync = CreateTestProbe();
        // The probe takes the DeactivateFonts message in place of a real font sync supervisor.
        resolver.AddActor(ActorRegistry.FontSyncSupervisor, fontSync.Ref);

        var records = _services.GetRequiredService<IFontActivationRecordRepository>();
        var now = DateTime.UtcNow;
        // Every record is remote and activated unless told otherwise; only lock reason, state and
        // last user action time differ.
        void Add(string name, int hoursAgo, FontActivationLockReason lockReason = FontActivationLockReason.None,
            FontActivationState state = FontActivationState.Activated) =>
            records.Add(new FontActivationRecord($"act-{name}", $"md5-{name}", $"/fonts/{name}.otf", $"Ps-{name}",
                FontSource.Remote, default, default, default, state, state, default, now,
                lockReason: lockReason, lastUserActionTime: now.AddHours(-hoursAgo)));
        // Eight activated faces: t1..t7 from oldest to newest use, t1 used in a document, n1
        // locked; one deactivated record that does not count.
        for (var i = 1; i <= 7; i++)
            Add($"t{i}", 100 - i);
        // The oldest use of all, but locked, so it is never picked.
        Add("n1", 200, FontActivationLockReason.AdminAccessNeeded);
        // Deactivated, so it counts neither toward the 8 nor among the candidates.
        Add("d1", 300, state: FontActivationState.Deactivated);
        _services.GetRequiredService<IDocumentFontsDataRepository>().SaveDocumentFontsData(
            [new DocumentFontsData("doc-1-Ps-t1", "doc-1", "/docs/a.indd", "doc-md5", "Ps-t1", "InDesign", "20", false, "indesign")]);

        // Target 4 of the Balanced budget: 8 activated - 4 = 4 to deactivate.
        var performance = _services.GetRequiredService<IFontPerformanceService>();
        var balancedLimit = performance.Evaluate(0).Budgets.Single(b => b.Mode == OperatingMode.Balanced).DynamicHardLimit;
        // Limit times fraction is 4.5, and the expected count shows it rounds down to a target of
        // 4; the half keeps the product clear of a result just under 4.
        var service = ActivatorUtilities.CreateInstance<FontBudgetDeactivationService>(_services,
            Options.Create(new DeactivateUnusedFontsOptions { HardLimitFraction = 4.5 / balancedLimit }));

        // Not awaited yet: the run waits for the font sync reply, which the test has to send
        // first.
        var run = service.DeactivateUnusedFontsAsync(new DeactivateUnusedFontsRequest { Mode = OperatingMode.Balanced });
        var sent = await fontSync.ExpectMsgAsync<DeactivateFonts>(TimeSpan.FromSeconds(20));
        fontSync.Reply(new FontActivationDeactivationResponse { Success = true });
        var response = await run;

        Assert.Null(response.Exception);
        Assert.True(response.Success);
        Assert.Equal(4, response.DeactivatedRecordsCount);
        // t1 (99 hours ago) is in a document and n1 is locked, so the four oldest left are t2 to
        // t5 (98 to 95 hours ago); the order is not checked.
        Assert.Equal(new[] { "md5-t2", "md5-t3", "md5-t4", "md5-t5" },
            sent.DeactivateFontRequests.Select(f => f.FontMd5).Order());
    }
}
