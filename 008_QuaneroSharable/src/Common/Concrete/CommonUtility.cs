using System;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete;

/// <summary>
/// The proxy credentials file of the older service: a JSON object (Url, Username, Password) in
/// ~/Library/Application Support/{ApplicationName}/.Proxy/proxy.json, written by the tray app and
/// read whenever an HTTP handler or the PubNub client is built. The folder is watched so changes
/// are logged.
/// </summary>
public class CommonUtility : ICommonUtility
{
    private const string ProxyFileName = "proxy.json";

    private readonly ILogger logger;
    private readonly IHttpClientFactory? httpClientFactory;
    private readonly IAppConfigManager? appConfigManager;
    private FileSystemWatcher? watcher;

    public CommonUtility()
        : this(NullLogger<CommonUtility>.Instance, null, null)
    {
    }

    public CommonUtility(ILogger<CommonUtility> logger, IHttpClientFactory? httpClientFactory, IAppConfigManager? appConfigManager)
    {
        this.logger = logger;
        this.httpClientFactory = httpClientFactory;
        this.appConfigManager = appConfigManager;
    }

    /// <summary>
    /// Returns null both for a missing file and for one that cannot be read or parsed; only the
    /// second is logged.
    /// </summary>
    public ProxyCredentials ReadCredentialsFromFile(string filepath)
    {
        try
        {
            if (!File.Exists(filepath))
            {
                return null;
            }
            // Case-insensitive names let the file spell the keys in any case.
            return JsonSerializer.Deserialize<ProxyCredentials>(File.ReadAllText(filepath),
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error while reading proxy credentials from {FilePath}", filepath);
            return null;
        }
    }

    /// <summary>
    /// Unlike SetupFileSystemWatcher, this watcher is neither kept nor disposed here; the caller
    /// owns it and attaches its handlers.
    /// </summary>
    public FileSystemWatcher SetWatcher(string dirPath, string filename)
    {
        var fileWatcher = new FileSystemWatcher(dirPath, filename)
        {
            NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.CreationTime
        };
        fileWatcher.EnableRaisingEvents = true;
        return fileWatcher;
    }

    public bool IsProxyRequiredAuthentication()
    {
        var proxy = ReadCredentialsFromFile(ProxyFilePath());
        // Authentication is needed only for a usable proxy (absolute Url) that also has a
        // Username; the password is not checked.
        return ValidateProxyObject(proxy) && !string.IsNullOrEmpty(proxy.Username);
    }

    public string ProxyFilePath() => Path.Combine(DirectoryPath(), ProxyFileName);

    /// <summary>
    /// A Url that does not parse as an absolute URI makes the whole credentials object unusable.
    /// </summary>
    public bool ValidateProxyObject(ProxyCredentials proxy) =>
        proxy is not null && !string.IsNullOrWhiteSpace(proxy.Url) && Uri.TryCreate(proxy.Url, UriKind.Absolute, out _);

    /// <summary>
    /// The folder sits under the user's home folder; BuildInfo supplies the application-name part.
    /// </summary>
    public string DirectoryPath() =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Application Support",
            new BuildInfo().ApplicationName, ".Proxy");

    public void EnsureDirectoryExists(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    public void SetupFileSystemWatcher(string path, string filter = null, FileSystemEventHandler onFileSystemEvent = null)
    {
        // Only one watcher is kept; the old one is disposed first so a second call does not leave
        // two watchers raising events.
        watcher?.Dispose();
        // With no filter, every file in the folder is watched.
        watcher = string.IsNullOrEmpty(filter) ? new FileSystemWatcher(path) : new FileSystemWatcher(path, filter);
        watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.CreationTime;
        if (onFileSystemEvent is not null)
        {
            watcher.Changed += onFileSystemEvent;
            watcher.Created += onFileSystemEvent;
            watcher.Deleted += onFileSystemEvent;
        }
        // Events are enabled only after the handlers are attached, so none is raised before they
        // are wired.
        watcher.EnableRaisingEvents = true;
    }

    public void InitializeDirectoryAndWatcher()
    {
        var directory = DirectoryPath();
        // The folder must exist first, because FileSystemWatcher throws for a missing path.
        EnsureDirectoryExists(directory);
        SetupFileSystemWatcher(directory, ProxyFileName,
            (_, e) => logger.LogInformation("Proxy credentials file {ChangeType}: {FullPath}", e.ChangeType, e.FullPath));
    }
}
