using System.Text.Json.Nodes;
using Service.Tests.Auth;
using Service.Tests.Sync;

namespace Service.Tests.Fonts;

/// <summary>
/// Deactivate-unused for the budget: signed in with the seed user's synced fonts
/// registered, a budget target of 0 faces (DeactivateUnusedFontsForBudget:HardLimitFraction 0)
/// selects every unlocked font no document uses; the request unregisters them and is answered with
/// the budget.
/// </summary>
public sealed class DeactivateUnusedFontsTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void Deactivate_unused_unregisters_the_selected_fonts_and_replies_with_the_budget()
    {
        service.Stop();
        string file = Path.Combine(service.ConfigDir, "appsettings.custom.json");
        var settings = JsonNode.Parse(File.ReadAllText(file))!.AsObject();
        settings["DeactivateUnusedFontsForBudget"] = new JsonObject { ["HardLimitFraction"] = 0 };
        File.WriteAllText(file, settings.ToJsonString());
        service.Start();

        using var dealer = service.Connect("MT_TRAY_BUDGET");
        ActivationChecks.SignedInAndSynced(service, dealer);
        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, SyncChecks.SansBoldMd5), "the first sync registered DejaVu Sans Bold");

        var reply = dealer.Request("DEACTIVATE_UNUSED_FONTS_FOR_BUDGET", new { mode = "Balanced" }, timeout: TimeSpan.FromSeconds(60));

        Assert.Equal("GET_FONT_PERFORMANCE_BUDGET_RESPONSE", reply.EventType);
        Assert.Equal(3, reply.Json.GetProperty("FontBudgets").GetArrayLength());
        SyncChecks.WaitUntil(() => !SyncChecks.Registered(service, SyncChecks.SansMd5) && !SyncChecks.Registered(service, SyncChecks.SansBoldMd5),
            "both synced fonts unregistered after deactivate-unused");
    }
}
