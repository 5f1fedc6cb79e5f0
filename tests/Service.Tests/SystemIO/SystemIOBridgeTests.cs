using System.Text.Json;
using Service.Tests.Support;

namespace Service.Tests.SystemIO;

/// <summary>
/// The service with the design apps' folder and the plug-in bundle in its temp folder: allowed
/// prefixes are HOME and that folder (the rest of 029's appsettings.json stays).
/// </summary>
public sealed class SystemIOFixture : ServiceFixture
{
    public SystemIOFixture() : base(Settings(out var apps, out var bundle))
    {
        Apps = apps;
        Bundle = bundle;
    }

    /// <summary>Stands for /Applications.</summary>
    public string Apps { get; }

    /// <summary>The plug-in source folder (PluginManagementPaths: sources.local basePath).</summary>
    public string Bundle { get; }

    private static string Settings(out string apps, out string bundle)
    {
        var root = Directory.CreateTempSubdirectory("svc-sio-").FullName;
        apps = Path.Combine(root, "Applications");
        bundle = Path.Combine(root, "bundle");
        Directory.CreateDirectory(apps);
        return JsonSerializer.Serialize(new
        {
            SystemIOBridge = new { AllowedPathPrefixes = new { Mac = new[] { "{UserHome}", apps } } },
            PluginManagementPaths = new
            {
                config = new { platformDefaults = new { mac = new { appBaseDir = apps } } },
                sources = new { local = new { config = new { mac = new { basePath = bundle } } } },
            },
        });
    }

    public override void Dispose()
    {
        base.Dispose();
        try { Directory.Delete(Path.GetDirectoryName(Apps)!, recursive: true); } catch (IOException) { }
    }
}

/// <summary>
/// The system IO bridge through the running service: SIO_COPY, SIO_DELETE, a path outside the allowed
/// prefixes, SIO_PLUGIN_INSTALL/UNINSTALL. Paths outside HOME go through the elevated route (068's
/// admin-prompt applet stand-in).
/// </summary>
public sealed class SystemIOBridgeTests(SystemIOFixture service) : IClassFixture<SystemIOFixture>
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

    private static string Write(string path, string content = "x")
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, content);
        return path;
    }

    [Fact]
    public void Copy_request_copies_the_file_in_home_and_with_elevation_outside_it()
    {
        using var dealer = service.Connect();
        var source = Write(Path.Combine(service.Root, "src", "a.txt"), "content a");
        var intoHome = Path.Combine(service.Home, "Documents", "a.txt");
        var outside = Path.Combine(service.Apps, "Some App", "a.txt");

        // One request per destination: the handler derives elevation for the whole batch (plain
        // inside HOME, the admin prompt outside it).
        foreach (var destination in new[] { intoHome, outside })
        {
            var reply = dealer.Request("SIO_COPY", new
            {
                RequiresElevation = false,
                Items = new[] { new { Source = source, Destination = destination, Overwrite = false } },
            }, timeout: Timeout);

            Assert.Equal("SIO_COPY_RESPONSE", reply.EventType);
            Assert.True(reply.Json.GetProperty("Success").GetBoolean(), reply.Data);
            Assert.True(reply.Json.GetProperty("Results")[0].GetProperty("Success").GetBoolean(), reply.Data);
            Assert.Equal("content a", File.ReadAllText(destination));
        }
    }

    [Fact]
    public void Copy_request_with_elevation_copies_a_folder_into_an_existing_destination_without_nesting()
    {
        using var dealer = service.Connect();
        var source = Path.GetDirectoryName(Write(Path.Combine(service.Root, "src", "Plug", "a.txt"), "content a"))!;
        var destination = Directory.CreateDirectory(Path.Combine(service.Apps, "Some App", "Plug")).FullName;

        var reply = dealer.Request("SIO_COPY", new
        {
            RequiresElevation = false,
            Items = new[] { new { Source = source, Destination = destination, Overwrite = false } },
        }, timeout: Timeout);

        Assert.True(reply.Json.GetProperty("Results")[0].GetProperty("Success").GetBoolean(), reply.Data);
        Assert.Equal("content a", File.ReadAllText(Path.Combine(destination, "a.txt")));
        Assert.False(Directory.Exists(Path.Combine(destination, "Plug")));
    }

    [Fact]
    public void Delete_request_deletes_the_file_in_home_and_the_folder_outside_it()
    {
        using var dealer = service.Connect();
        var inHome = Write(Path.Combine(service.Home, "old.txt"));
        var folder = Path.Combine(service.Apps, "Old App");
        Write(Path.Combine(folder, "inner", "b.txt"));

        var plain = dealer.Request("SIO_DELETE", new
        {
            RequiresElevation = false,
            Items = new[] { new { Path = inHome, Recursive = false } },
        }, timeout: Timeout);
        var elevated = dealer.Request("SIO_DELETE", new
        {
            RequiresElevation = false,
            Items = new[] { new { Path = folder, Recursive = true } },
        }, timeout: Timeout);

        Assert.Equal("SIO_DELETE_RESPONSE", plain.EventType);
        Assert.True(plain.Json.GetProperty("Results")[0].GetProperty("Success").GetBoolean(), plain.Data);
        Assert.True(elevated.Json.GetProperty("Results")[0].GetProperty("Success").GetBoolean(), elevated.Data);
        Assert.False(File.Exists(inHome));
        Assert.False(Directory.Exists(folder));
    }

    [Fact]
    public void Requests_for_paths_outside_the_allowed_prefixes_are_refused()
    {
        using var dealer = service.Connect();
        var source = Write(Path.Combine(service.Root, "src", "c.txt"));
        var refused = Path.Combine(service.Root, "not-allowed", "c.txt");

        var copy = dealer.Request("SIO_COPY", new
        {
            RequiresElevation = false,
            Items = new[] { new { Source = source, Destination = refused, Overwrite = true } },
        }, timeout: Timeout);
        var delete = dealer.Request("SIO_DELETE", new
        {
            RequiresElevation = false,
            Items = new[] { new { Path = source, Recursive = false } },
        }, timeout: Timeout);

        Assert.False(copy.Json.GetProperty("Success").GetBoolean());
        Assert.Contains("Copy destination path is not under an allowed prefix", copy.Json.GetProperty("ErrorMessage").GetString());
        Assert.False(File.Exists(refused));
        Assert.False(delete.Json.GetProperty("Success").GetBoolean());
        Assert.Contains("not under an allowed prefix", delete.Json.GetProperty("ErrorMessage").GetString());
        Assert.True(File.Exists(source));
    }

    [Fact]
    public void Plugin_install_puts_the_plugin_where_the_resolver_says_and_uninstall_removes_it()
    {
        using var dealer = service.Connect();
        // As PluginPathResolver: {basePath}/plugins/{prefix}{shortCode}{version}.{extension} to
        // {appBaseDir}/Adobe {appName} {version}/{pluginSubfolderDefault}/ (029's appsettings.json).
        Write(Path.Combine(service.Bundle, "plugins", "VallaniaConnectID2025.InDesignPlugin", "Contents", "Info.plist"), "plist");
        var expected = Path.Combine(service.Apps, "Adobe InDesign 2025", "Plug-Ins", "VallaniaConnectID2025.InDesignPlugin");
        var request = new { Apps = new[] { new { AppId = "indesign", Version = 2025 } }, IncludePanels = false };

        var install = dealer.Request("SIO_PLUGIN_INSTALL", request, timeout: Timeout);

        Assert.Equal("SIO_PLUGIN_INSTALL_RESPONSE", install.EventType);
        Assert.True(install.Json.GetProperty("Success").GetBoolean(), install.Data);
        Assert.Equal(expected, install.Json.GetProperty("Results")[0].GetProperty("Destination").GetString());
        Assert.Equal("plist", File.ReadAllText(Path.Combine(expected, "Contents", "Info.plist")));

        var uninstall = dealer.Request("SIO_PLUGIN_UNINSTALL", request, timeout: Timeout);

        Assert.Equal("SIO_PLUGIN_UNINSTALL_RESPONSE", uninstall.EventType);
        Assert.True(uninstall.Json.GetProperty("Success").GetBoolean(), uninstall.Data);
        Assert.False(Directory.Exists(expected));
    }
}
