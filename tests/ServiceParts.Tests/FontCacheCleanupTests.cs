using Akka.Actor;
using Microsoft.Extensions.DependencyInjection;
using Quanero.FontCacheCleanup.Core.Services;
using Quanero.SystemIOBridge.Actors;
using Quanero.SystemIOBridge.Contracts.ActorMessages;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;
using ServiceParts.Tests.Support;

namespace ServiceParts.Tests;

/// <summary>
/// Issue 11, font cache cleanup: the patterns of 095's embedded font-cache-paths.json (with
/// {home} from HOME, pointed at a temp folder), expanded by its GlobExpander and sent to the
/// system IO bridge the way 054's FontCacheCleanupHandler does on macOS: system paths first,
/// deleted with elevation, then user paths without.
/// </summary>
public sealed class FontCacheCleanupTests : Akka.TestKit.Xunit2.TestKit, IDisposable
{
    private const string SystemCaches = "/Library/Caches";
    private readonly ServiceHost _host = new();
    private readonly List<string> _createdSystemFolders = new();

    [Fact]
    public async Task Cleanup_deletes_the_cache_folders_the_paths_file_names_and_leaves_the_rest()
    {
        var caches = Path.Combine(_host.Home, "Library", "Caches");
        string[] named =
        [
            ServiceHost.WriteFile(Path.Combine(caches, "com.apple.ATS", "annex.db")),
            ServiceHost.WriteFile(Path.Combine(caches, "com.apple.FontRegistry", "sub", "fonts.db")),
            ServiceHost.WriteFile(Path.Combine(caches, "Adobe", "TypeSupport", "AdobeFnt.lst")),
            CreateSystemFile(Path.Combine(SystemCaches, "com.apple.ATS", "system.db")),
        ];
        string[] kept =
        [
            ServiceHost.WriteFile(Path.Combine(caches, "com.apple.Safari", "cache.db")),
            ServiceHost.WriteFile(Path.Combine(caches, "Adobe", "Other", "keep.db")),
            ServiceHost.WriteFile(Path.Combine(_host.Home, "Library", "Fonts", "font.otf")),
            CreateSystemFile(Path.Combine(SystemCaches, $"keep-{Guid.NewGuid():N}", "keep.db")),
        ];

        var sp = _host.Services;
        var provider = sp.GetRequiredService<IFontCachePathProvider>();
        var glob = sp.GetRequiredService<IGlobExpander>();
        var fileSystemOperations = sp.GetRequiredService<IFileSystemOperations>();
        var elevatedOperations = sp.GetRequiredService<IElevatedOperations>();
        var pathValidator = sp.GetRequiredService<IPathValidator>();
        var supervisor = Sys.ActorOf(Props.Create(() =>
            new SystemIOBridgeSupervisor(fileSystemOperations, elevatedOperations, pathValidator)));

        // As FontCacheCleanupHandler.HandleFontCacheCleanupAsync / HandleMacCleanupAsync.
        var userPaths = provider.GetUserCachePatterns().SelectMany(glob.ExpandGlob).Distinct().ToList();
        var systemPaths = provider.GetSystemCachePatterns().SelectMany(glob.ExpandGlob).Distinct().ToList();
        var system = await supervisor.Ask<DeleteItemsResponse>(
            new DeleteItems { RequiresElevation = true, Items = BuildDeleteItems(systemPaths) }, TimeSpan.FromSeconds(60));
        Assert.True(system.Success, system.Results.FirstOrDefault(r => !r.Success)?.Error?.Message);
        var user = await supervisor.Ask<DeleteItemsResponse>(
            new DeleteItems { RequiresElevation = false, Items = BuildDeleteItems(userPaths) }, TimeSpan.FromSeconds(60));
        Assert.True(user.Success, user.Results.FirstOrDefault(r => !r.Success)?.Error?.Message);

        Assert.All(named, path => Assert.False(Directory.Exists(Path.GetDirectoryName(path)), path));
        Assert.All(kept, path => Assert.True(File.Exists(path), path));
    }

    // As FontCacheCleanupHandler.BuildDeleteItems.
    private static List<DeleteItem> BuildDeleteItems(List<string> paths) =>
        paths.Where(p => File.Exists(p) || Directory.Exists(p))
            .Select(p => new DeleteItem { Path = p, Recursive = Directory.Exists(p) })
            .ToList();

    /// <summary>Writes a file under /Library/Caches, remembering the topmost folder it made.</summary>
    private string CreateSystemFile(string path)
    {
        var missing = Path.GetDirectoryName(path)!;
        string? topmost = null;
        for (var dir = missing; dir != "/" && !Directory.Exists(dir); dir = Path.GetDirectoryName(dir)!)
            topmost = dir;
        if (topmost != null)
            _createdSystemFolders.Add(topmost);
        return ServiceHost.WriteFile(path);
    }

    void IDisposable.Dispose()
    {
        foreach (var folder in _createdSystemFolders.Where(Directory.Exists))
            Directory.Delete(folder, recursive: true);
        _host.Dispose();
        base.Dispose();
    }
}
