using System.Net.Http.Json;
using System.Text.Json;
using Features.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Quanero.ConnectService.Concrete;
using Quanero.ConnectService.Wrappers;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;

namespace Features.Tests.RemoteLogs;

/// <summary>
/// Remote logs as 029 sets them up: its embedded Logger:DataDog section (only the intake url pointed
/// at the stand-in) through 032's logger set-up, which sends warnings and above with the api key and
/// service name to the log intake. The fixture's own host keeps DataDog off, so this test builds a
/// second one.
/// </summary>
public class RemoteLogsTests : IClassFixture<ServiceFixture>
{
    private readonly ServiceFixture _service;

    public RemoteLogsTests(ServiceFixture service) => _service = service;

    [Fact]
    public async Task Service_warnings_reach_the_log_intake_with_the_api_key()
    {
        string dir = Directory.CreateTempSubdirectory("features-logs-").FullName;
        File.WriteAllText(Path.Combine(dir, "appsettings.custom.json"), $$"""
        { "Logger": { "DataDog": { "Url": "{{_service.Server.BaseUrl}}/intake/logs/v1/input" }, "File": { "FilePath": "{{dir}}/service.log" } } }
        """);
        string? previous = Environment.GetEnvironmentVariable("MTFNG_PUBLIC_CONFIG_PATH");
        Environment.SetEnvironmentVariable("MTFNG_PUBLIC_CONFIG_PATH", dir);
        using var host = HostBuilderFactory.CreateHost([], new ConnectBSContextProvider([]), new SystemInfo(), new BuildInfo());
        Environment.SetEnvironmentVariable("MTFNG_PUBLIC_CONFIG_PATH", previous);

        string marker = Guid.NewGuid().ToString("N"), belowLevel = Guid.NewGuid().ToString("N");
        var logger = host.Services.GetRequiredService<ILogger<RemoteLogsTests>>();
        logger.LogInformation("Below the intake's level {Marker}", belowLevel);
        logger.LogWarning("Remote log check {Marker}", marker);

        using var http = new HttpClient();
        string kept = string.Empty;
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (!kept.Contains(marker) && DateTime.UtcNow < deadline)
        {
            await Task.Delay(500);
            kept = (await http.GetFromJsonAsync<JsonElement>($"{_service.Server.BaseUrl}/intake/logs")).ToString();
        }

        Assert.Contains(marker, kept);
        Assert.Contains("standin-datadog-key", kept);
        Assert.Contains("connect-service", kept);
        Assert.DoesNotContain(belowLevel, kept);
    }
}
