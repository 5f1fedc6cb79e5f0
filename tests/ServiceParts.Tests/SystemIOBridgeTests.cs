using System.Text.Json;
using Akka.Actor;
using Microsoft.Extensions.DependencyInjection;
using Quanero.SystemIOBridge.Actors;
using Quanero.SystemIOBridge.Contracts.ActorMessages;
using Quanero.SystemIOBridge.Contracts.Enums;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;
using Quanero.SystemIOBridge.Core.Services;
using ServiceParts.Tests.Support;

namespace ServiceParts.Tests;

/// <summary>
/// Issue 13: the system IO bridge supervisor with the service's 091 services, sent the messages
/// 054's SystemIOBridgeHandler sends (elevation derived from the paths as the handler does).
/// Paths outside HOME go through the elevated route: 068's MacExecutor and the admin-prompt
/// applet stand-in.
/// </summary>
public sealed class SystemIOBridgeTests : Akka.TestKit.Xunit2.TestKit, IDisposable
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
    private readonly ServiceHost _host;
    private readonly IActorRef _supervisor;
    private readonly string _apps;

    public SystemIOBridgeTests()
    {
        var root = Directory.CreateTempSubdirectory("service-parts-apps-").FullName;
        _apps = Path.Combine(root, "Applications");
        var config = new
        {
            SystemIOBridge = new { AllowedPathPrefixes = new { Mac = new[] { "{UserHome}", _apps } } },
            PluginManagementPaths = new
            {
                config = new
                {
                    pluginPrefix = "VallaniaConnect",
                    defaultSource = "local",
                    platformDefaults = new
                    {
                        mac = new
                        {
                            appBaseDir = _apps,
                            appPathPattern = "{appBaseDir}/Adobe {appName} {version}",
                            pluginSubfolderDefault = "Plug-Ins",
                        },
                    },
                },
                sources = new { local = new { type = "filesystem", config = new { mac = new { basePath = Path.Combine(root, "bundle") } } } },
                apps = new object[]
                {
                    new { id = "indesign", name = "InDesign", shortCode = "ID", requiresElevation = true, mac = new { pluginExtension = "InDesignPlugin" } },
                    new { id = "elsewhere", name = "Elsewhere", shortCode = "EW", mac = new { appPath = "/opt/sio-test-" + Guid.NewGuid().ToString("N") } },
                },
            },
        };
        _host = new ServiceHost(JsonSerializer.Serialize(config));
        _appsRoot = root;

        var sp = _host.Services;
        var fileSystemOperations = sp.GetRequiredService<IFileSystemOperations>();
        var elevatedOperations = sp.GetRequiredService<IElevatedOperations>();
        var pathValidator = sp.GetRequiredService<IPathValidator>();
        _supervisor = Sys.ActorOf(Props.Create(() =>
            new SystemIOBridgeSupervisor(fileSystemOperations, elevatedOperations, pathValidator)));
    }

    private readonly string _appsRoot;

    // As SystemIOBridgeHandler.DeriveElevationForPaths.
    private static bool DeriveElevation(IEnumerable<string> paths) =>
        UserHomeElevationHelper.RequiresElevationForPaths(paths,
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), OperatingSystem.IsWindows());

    private Task<CopyItemsResponse> Copy(params CopyItem[] items) =>
        _supervisor.Ask<CopyItemsResponse>(new CopyItems
        {
            RequiresElevation = DeriveElevation(items.Select(i => i.Destination)),
            Items = items.ToList(),
        }, Timeout);

    private Task<DeleteItemsResponse> Delete(params DeleteItem[] items) =>
        _supervisor.Ask<DeleteItemsResponse>(new DeleteItems
        {
            RequiresElevation = DeriveElevation(items.Select(i => i.Path)),
            Items = items.ToList(),
        }, Timeout);

    [Fact]
    public async Task Copy_request_copies_the_file_inside_home_and_with_elevation_outside_it()
    {
        var source = ServiceHost.WriteFile(Path.Combine(_host.Root, "src", "a.txt"), "content a");
        var intoHome = Path.Combine(_host.Home, "Documents", "a.txt");
        var outside = Path.Combine(_host.Root, "outside", "deeper", "a.txt");
        Assert.True(DeriveElevation([outside]));

        foreach (var destination in new[] { intoHome, outside })
        {
            var response = await Copy(new CopyItem { Source = source, Destination = destination, Overwrite = false });

            Assert.True(response.Success, response.Results.FirstOrDefault()?.Error?.Message);
            Assert.Equal("content a", File.ReadAllText(destination));
        }
    }

    [Fact]
    public async Task Delete_request_deletes_the_file_inside_home_and_the_folder_with_elevation_outside_it()
    {
        var inHome = ServiceHost.WriteFile(Path.Combine(_host.Home, "old.txt"));
        var folder = Path.Combine(_host.Root, "outside", "folder");
        ServiceHost.WriteFile(Path.Combine(folder, "inner", "b.txt"));

        var plain = await Delete(new DeleteItem { Path = inHome, Recursive = false });
        var elevated = await Delete(new DeleteItem { Path = folder, Recursive = true });

        Assert.True(plain.Success && elevated.Success);
        Assert.False(File.Exists(inHome));
        Assert.False(Directory.Exists(folder));
    }

    [Fact]
    public async Task Requests_outside_the_allowed_paths_are_refused_with_the_codes_error()
    {
        var source = ServiceHost.WriteFile(Path.Combine(_host.Root, "src", "c.txt"));
        var protectedDestination = $"/usr/local/sio-test-{Guid.NewGuid():N}/c.txt";
        var protectedTarget = $"/etc/sio-test-{Guid.NewGuid():N}";
        try
        {
            var copy = await Copy(new CopyItem { Source = source, Destination = protectedDestination, Overwrite = true });
            var delete = await Delete(new DeleteItem { Path = protectedTarget, Recursive = true });
            var (items, metadata, _) = _host.Services.GetRequiredService<PluginPathResolver>()
                .BuildCopyItems([new PluginAppTarget { AppId = "elsewhere", Version = 2025 }], includePanels: false);

            Assert.Equal(nameof(FileSystemErrorCode.RootProtected), Assert.Single(copy.Results).Error?.Code);
            Assert.False(File.Exists(protectedDestination));
            Assert.Equal(nameof(FileSystemErrorCode.RootProtected), Assert.Single(delete.Results).Error?.Code);
            Assert.Empty(items);
            Assert.Equal("PathNotAllowed", Assert.Single(metadata).Error?.Code);
        }
        finally
        {
            if (Directory.Exists(Path.GetDirectoryName(protectedDestination)))
                Directory.Delete(Path.GetDirectoryName(protectedDestination)!, recursive: true);
        }
    }

    [Fact]
    public async Task Plugin_install_puts_the_plugin_where_the_resolver_says_and_uninstall_removes_it()
    {
        var bundle = Path.Combine(_appsRoot, "bundle", "plugins", "VallaniaConnectID2025.InDesignPlugin");
        ServiceHost.WriteFile(Path.Combine(bundle, "Contents", "Info.plist"), "plist");
        var expected = Path.Combine(_apps, "Adobe InDesign 2025", "Plug-Ins", "VallaniaConnectID2025.InDesignPlugin");
        var resolver = _host.Services.GetRequiredService<PluginPathResolver>();
        List<PluginAppTarget> apps = [new PluginAppTarget { AppId = "indesign", Version = 2025 }];

        // As SystemIOBridgeHandler.HandlePluginInstallAsync / HandlePluginUninstallAsync.
        var (copyItems, copyMetadata, copyElevation) = resolver.BuildCopyItems(apps, includePanels: false);
        Assert.Equal(expected, Assert.Single(copyMetadata).Destination);
        Assert.True(copyElevation);
        var installed = await _supervisor.Ask<CopyItemsResponse>(
            new CopyItems { RequiresElevation = copyElevation, Items = copyItems }, Timeout);

        Assert.True(installed.Success, installed.Results.FirstOrDefault()?.Error?.Message);
        Assert.Equal("plist", File.ReadAllText(Path.Combine(expected, "Contents", "Info.plist")));

        var (deleteItems, _, deleteElevation) = resolver.BuildDeleteItems(apps, includePanels: false);
        var removed = await _supervisor.Ask<DeleteItemsResponse>(
            new DeleteItems { RequiresElevation = deleteElevation, Items = deleteItems }, Timeout);

        Assert.True(removed.Success, removed.Results.FirstOrDefault()?.Error?.Message);
        Assert.False(Directory.Exists(expected));
    }

    void IDisposable.Dispose()
    {
        _host.Dispose();
        Directory.Delete(_appsRoot, recursive: true);
        base.Dispose();
    }
}
