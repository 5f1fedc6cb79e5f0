using System.Net.Http.Json;
using System.Text.Json;
using Akka.Actor;
using Features.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using Quanero.Audit.Actors;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;
using Quanero.Database.Actors;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Features.Tests.Audit;

/// <summary>
/// Audit as InitActor joins it: the audit supervisor (098) stores events through the database actor
/// and its stream sends them to the audit intake (the stand-in's /intake/audit).
/// </summary>
public class AuditStreamTests : Akka.TestKit.Xunit2.TestKit, IClassFixture<ServiceFixture>
{
    private readonly ServiceFixture _service;

    public AuditStreamTests(ServiceFixture service) : base(service.ActorSystemSetup(), "audit")
    {
        _service = service;
    }

    [Fact]
    public async Task A_tracked_audit_event_is_stored_and_streamed_to_the_audit_intake()
    {
        var resolver = _service.Services.GetRequiredService<IActorDependencyResolver>();
        var wrapper = _service.Services.GetRequiredService<IActionActorWrapper>();
        var db = Sys.ActorOf(wrapper.CreateProps<DbSupervisorActor>(Sys), "DbSupervisorActor");
        resolver.AddActor(ActorRegistry.DbSupervisorActor, db);
        await db.Ask<InitializeDbResponse>(new InitializeDb(DbId.UnifiedDb), TimeSpan.FromSeconds(20));
        var audit = Sys.ActorOf(wrapper.CreateProps<AuditSupervisorActor>(Sys), "AuditEventSupervisorActor");
        resolver.AddActor(ActorRegistry.AuditEventActor, audit);

        // What 054's TRACK_AUDIT_EVENT handler tells the audit actor.
        var auditEvent = new AuditEvent
        {
            Operation = AppAuditOperation.FontActivation.ToOperationName(),
            OperationState = OperationState.Success,
            SubjectIds = ["font-123"],
        };
        audit.Tell(new AuditActorMessages.SendAuditEvent(auditEvent));

        using var http = new HttpClient();
        string kept = string.Empty;
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (!kept.Contains(auditEvent.EventId) && DateTime.UtcNow < deadline)
        {
            await Task.Delay(500);
            kept = (await http.GetFromJsonAsync<JsonElement>($"{_service.Server.BaseUrl}/intake/audit")).ToString();
        }

        Assert.Contains(auditEvent.EventId, kept);
        Assert.Contains(auditEvent.Operation, kept);
        Assert.Contains("anonymous", kept);
    }
}
