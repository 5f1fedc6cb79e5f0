using System.IO.Abstractions;
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Quanero.FontCacheCleanup.Core.Services;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;
using Quanero.Shareable.Core.Wrappers;
using Quanero.Shareable.Wrappers;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Core.Platform;
using Quanero.SudoPrompt.Core.Utilities;
using Quanero.SystemIOBridge.Contracts.Config;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Core.Helpers;
using Quanero.SystemIOBridge.Core.Services;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceParts.Tests.Support;

/// <summary>
/// A temp folder with a "home" inside it that HOME points at while the test runs, and the
/// service's registrations for the system IO bridge and the font cache cleanup (as 029's
/// ServiceCollectionExtensions makes them on macOS), bound from the given configuration JSON.
/// Dispose puts HOME back and removes the folder.
/// </summary>
public sealed class ServiceHost : IDisposable
{
    private readonly string? _previousHome = Environment.GetEnvironmentVariable("HOME");

    public string Root { get; } = Directory.CreateTempSubdirectory("service-parts-").FullName;
    public string Home => Path.Combine(Root, "home");
    public ServiceProvider Services { get; }

    public ServiceHost(string configurationJson = "{}")
    {
        Directory.CreateDirectory(Home);
        Environment.SetEnvironmentVariable("HOME", Home);

        var configuration = new ConfigurationBuilder()
            .AddJsonStream(new MemoryStream(Encoding.UTF8.GetBytes(configurationJson)))
            .Build();

        var services = new ServiceCollection();
        services.AddLogging();
        services.AddSingleton<IConfiguration>(configuration);
        services.AddOptions<SystemIOBridgeConfig>().BindConfiguration("SystemIOBridge");
        services.AddOptions<PluginConfig>().BindConfiguration("PluginManagementPaths");

        services.AddSingleton<IFileSystem, FileSystem>();
        services.AddSingleton<ISystemInfo, SystemInfo>();
        services.AddSingleton<IEnvironmentWrapper, EnvironmentWrapper>();
        services.AddSingleton<IPathHelper, PathHelper>();
        services.AddSingleton<IFileSystemHelper, FileSystemHelper>();
        services.AddSingleton<IPathNormalizer, PathNormalizer>();
        services.AddSingleton<IPathValidator, PathValidator>();
        services.AddSingleton<ISudoInputValidator, SudoInputValidator>();
        services.AddSingleton<IFontCachePathProvider, JsonFontCachePathProvider>();
        services.AddSingleton<IErrorMapper, ErrorMapper>();
        services.AddSingleton<IGlobExpander, GlobExpander>();
        services.AddSingleton<IFileSystemOperations, FileSystemOperations>();
        services.AddSingleton<IElevatedOperations, ElevatedOperationsService>();
        services.AddSingleton<IAllowedPathsValidator, AllowedPathsValidator>();
        services.AddSingleton<PluginPathResolver>();
        // macOS block
        services.AddSingleton<IProcessHelper, ProcessHelperMac>();
        services.AddSingleton<IProtectedPathsValidator, MacProtectedPathsValidator>();
        services.AddSingleton<ICommandBuilder, MacCommandBuilder>();
        services.AddSingleton<ISudoPromptExecutor, MacExecutor>();

        Services = services.BuildServiceProvider();
    }

    /// <summary>Writes a file (and its folders) under the given path and returns the path.</summary>
    public static string WriteFile(string path, string content = "x")
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, content);
        return path;
    }

    public void Dispose()
    {
        Services.Dispose();
        Environment.SetEnvironmentVariable("HOME", _previousHome);
        Directory.Delete(Root, recursive: true);
    }
}
