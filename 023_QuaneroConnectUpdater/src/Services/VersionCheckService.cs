/*
 * Checks for a newer build by downloading a version XML feed, and supplies the local download path
 * and SHA-256 file checksums. GetApplicationUpdateInfoAsync fetches and parses the global feed,
 * including the deprecation policy. If the running version is not deprecated, it looks for an
 * Update element naming that version whose Url points to a per-version feed. That feed's result
 * replaces the global one but keeps the global DeprecatingPolicy. Parsing takes the download URL
 * and checksums either from the Platform entry matching this OS and CPU or from the Application
 * element itself. Update-check errors come back in ApplicationUpdateInfo's error message rather
 * than as exceptions.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ConnectUpdater.Actors.Messages;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.ConnectUpdater.Utils;
using Quanero.Shareable.Core;
using System.Xml;
using System.Xml.Linq;
using Quanero.ConnectUpdater.Models;

namespace Quanero.ConnectUpdater.Services;

/// <summary>
/// Version check service implementation.
/// </summary>
public class VersionCheckService : IVersionCheckService
{
    private readonly ILogger<VersionCheckService> logger;
    private readonly IHttpClientFactory httpClientFactory;
    private readonly IBuildInfo buildInfo;
    private readonly IUpdaterUtils utils;
    private readonly ISystemInfo systemInfo;

    /// <summary>
    /// The options are read once at construction; ZipFileName is the only setting this class uses.
    /// </summary>
    private readonly DownloadConfigOptions _downloadConfig;
    /// <summary>
    /// The SHA-256 calculator is created once here and reused for every CalculateFileChecksum call.
    /// </summary>
    private readonly IHashCalculator _sha256HashCalculator;

    public VersionCheckService(
        ILogger<VersionCheckService> logger,
        IHttpClientFactory httpClientFactory,
        IBuildInfo buildInfo,
        IOptions<DownloadConfigOptions> downloadOptions,
        IHashCalculatorFactory hashCalculatorFactory,
        IUpdaterUtils utils,
        ISystemInfo systemInfo)
    {
        this.logger = logger;
        this.httpClientFactory = httpClientFactory;
        this.buildInfo = buildInfo;
        this.utils = utils;
        this.systemInfo = systemInfo;
        _downloadConfig = downloadOptions.Value;
        _sha256HashCalculator = hashCalculatorFactory.Create(Shareable.Contracts.Enums.HashAlgorithm.Sha256);
    }

    /// <inheritdoc />
    public async Task<UpdaterMessages.ApplicationUpdateInfo> GetApplicationUpdateInfoAsync()
    {
        try
        {
            var versionUrl = utils.GetVersionUrl();
            // A missing URL returns an error result without touching the network.
            if (string.IsNullOrEmpty(versionUrl))
            {
                return new UpdaterMessages.ApplicationUpdateInfo(false, null, null, null, null, null, "Version URL not configured", null, null);
            }

            // This string form is used in three ways: compared to the Update element's
            // CurrentVersion attribute, parsed as a Version in CompareVersions, and passed to the
            // deprecation evaluator.
            var currentVersion = buildInfo.AppVersion.ToString();
            logger.LogInformation("Checking version from: {VersionUrl}", versionUrl);

            // A non-success HTTP status throws here and is handled by the outer catch, which ends
            // the whole check with the exception's message.
            var globalXml = await FetchXmlAsync(versionUrl).ConfigureAwait(false);
            var globalInfo = ParseVersionXml(globalXml, currentVersion, evaluateDeprecation: true);

            if (!string.IsNullOrEmpty(globalInfo.ErrorMessage))
                return globalInfo; // global parse failed; surface the error

            // If not deprecated, check for an individual (per-version) update XML
            // that can override the global ZipChecksum/InstallerChecksum.
            var isDeprecated = globalInfo.DeprecatingPolicy?.Deprecated ?? false;
            // A null policy counts as not deprecated, so the per-version lookup still happens.
            if (!isDeprecated)
            {
                var individualUrl = TryGetIndividualUpdateUrl(globalXml, currentVersion);
                if (!string.IsNullOrWhiteSpace(individualUrl))
                {
                    try
                    {
                        logger.LogInformation(
                            "Individual update match for {CurrentVersion}; fetching {Url}",
                            currentVersion,
                            individualUrl);
                        // Any failure fetching the per-version feed is caught just below and falls
                        // back to the global result instead of reaching the outer catch.
                        var individualXml = await FetchXmlAsync(individualUrl).ConfigureAwait(false);
                        var individualInfo = ParseVersionXml(individualXml, currentVersion, evaluateDeprecation: false);
                        if (string.IsNullOrEmpty(individualInfo.ErrorMessage))
                            return individualInfo with { DeprecatingPolicy = globalInfo.DeprecatingPolicy };

                        logger.LogWarning(
                            "Individual update XML parse failed; falling back to global XML. Error: {Error}",
                            individualInfo.ErrorMessage);
                    }
                    catch (Exception ex)
                    {
                        logger.LogWarning(
                            ex,
                            "Individual update XML fetch failed; falling back to global XML");
                    }
                }
            }

            return globalInfo;
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error fetching version from server");
            // For example, a 404 on the global feed gives IsAvailable false, all data fields null,
            // and the HttpRequestException message as the error.
            return new UpdaterMessages.ApplicationUpdateInfo(false, null, null, null, null, null, ex.Message, null, null);
        }
    }

    /// <inheritdoc />
    public string GetDownloadDirectory()
    {
        return utils.GetDownloadDirectory();
    }

    /// <inheritdoc />
    public string GetDownloadFilePath()
    {
        var downloadDirectory = utils.GetDownloadDirectory();
        // The file name comes from configuration, not from the download URL.
        var filePath = Path.Combine(downloadDirectory, _downloadConfig.ZipFileName);
        return filePath;
    }

    /// <inheritdoc />
    public async Task<string> CalculateFileChecksum(string filePath)
    {
        try
        {
            // CancellationToken.None means the hash cannot be cancelled once started.
            var zipChecksum = await _sha256HashCalculator.ComputeFileHash(filePath, CancellationToken.None);
            return zipChecksum;
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error calculating checksum for {FilePath}", filePath);
            // An empty string is this method's failure signal; the exception is only logged.
            return string.Empty;
        }
    }

    #region Private Methods

    /// <summary>
    /// Fetch XML content from the version server URL.
    /// </summary>
    private async Task<string> FetchXmlAsync(string url)
    {
        using var httpClient = httpClientFactory.CreateClient();
        var response = await httpClient.GetAsync(url).ConfigureAwait(false);
        // Non-2xx responses throw HttpRequestException here rather than returning an error body.
        response.EnsureSuccessStatusCode();
        var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        return body;
    }

    /// <summary>
    /// Searches the global XML for an Update element whose CurrentVersion matches the running version.
    /// Returns the trimmed URL to fetch, or null if no match or the URL is empty.
    /// </summary>
    private static string? TryGetIndividualUpdateUrl(string globalXml, string currentVersion)
    {
        try
        {
            // Any parse error returns null, which the caller treats as having no per-version feed.
            var doc = XDocument.Parse(globalXml);
            // Update elements are matched anywhere in the document. The first one whose
            // CurrentVersion matches decides the result, even if its Url is blank; later matches
            // are never examined.
            foreach (var el in doc.Descendants("Update"))
            {
                var cv = (string?)el.Attribute("CurrentVersion");
                if (!string.Equals(cv, currentVersion, StringComparison.OrdinalIgnoreCase))
                    continue;

                var url = (string?)el.Attribute("Url");
                return string.IsNullOrWhiteSpace(url) ? null : url.Trim();
            }

            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Map <see cref="ISystemInfo.Platform"/> and <see cref="ISystemInfo.CpuArchitecture"/> to the
    /// <c>Platform ID</c> attribute values used in the version XML. Returns an empty string
    /// when the combination is unknown.
    /// </summary>
    private static string GetPlatformId(ISystemInfo systemInfo)
    {
        // Windows maps to win-x64 whatever the CPU.
        if (systemInfo.Platform == Shareable.Contracts.Enums.Platform.Windows)
            return "win-x64";

        if (systemInfo.Platform == Shareable.Contracts.Enums.Platform.Unix)
        {
            // Unix is mapped to macOS ids only: IL64 gives osx-arm64 and any other architecture
            // gives osx-x64.
            return systemInfo.CpuArchitecture == Shareable.Contracts.Enums.CpuArch.IL64
                ? "osx-arm64"
                : "osx-x64";
        }

        return string.Empty;
    }

    /// <summary>
    /// Parse the version XML and extract update information.
    /// When <paramref name="evaluateDeprecation"/> is true, attach <see cref="DeprecatingPolicy"/>
    /// from the global feed only (individual per-version XML must not override deprecation flags).
    /// </summary>
    private UpdaterMessages.ApplicationUpdateInfo ParseVersionXml(
        string xmlContent,
        string currentVersion,
        bool evaluateDeprecation)
    {
        try
        {
            var xmlDoc = new XmlDocument();
            // Malformed XML throws here and is returned by the catch below as an "XML parse error"
            // result.
            xmlDoc.LoadXml(xmlContent);

            // Navigate XML structure: Applications > Application
            var applicationsNode = xmlDoc.SelectSingleNode("Applications");
            // The root must be Applications with an Application child; SelectSingleNode takes only
            // the first Application.
            var applicationNode = applicationsNode?.SelectSingleNode("Application");

            if (applicationNode == null)
            {
                return new UpdaterMessages.ApplicationUpdateInfo(false, null, null, null, null, null, "Invalid XML format", null, null);
            }

            // Extract version and release note
            var serverVersion = applicationNode.SelectSingleNode("Version")?.InnerText;
            // The value is trimmed, and a blank value becomes null. It is passed on as text and
            // never parsed here.
            var updateEnabledAtText = applicationNode.SelectSingleNode("UpdateEnabledAt")?.InnerText?.Trim();
            if (string.IsNullOrEmpty(updateEnabledAtText))
            {
                updateEnabledAtText = null;
            }

            // InnerXml keeps any markup inside ReleaseNote as part of the returned text.
            var releaseNote = applicationNode.SelectSingleNode("ReleaseNote")?.InnerXml;

            string? downloadUrl;
            string? zipChecksum;
            string? installerChecksum;

            // Check for per-platform <Platforms> block on the Application element.
            var platformsNode = applicationNode.SelectSingleNode("Platforms");
            // The presence of a Platforms block decides where the values come from. Once it
            // exists, an unknown platform or a missing Platform entry is an error rather than a
            // fallback to the Application-level values.
            if (platformsNode != null)
            {
                var platformId = GetPlatformId(systemInfo);
                if (string.IsNullOrEmpty(platformId))
                {
                    return new UpdaterMessages.ApplicationUpdateInfo(false, null, null, null, null, null, "Unsupported platform", null, null);
                }

                // The Id value substituted into the XPath is always one of the fixed strings from
                // GetPlatformId.
                var platformNode = platformsNode.SelectSingleNode($"Platform[@Id='{platformId}']");
                if (platformNode == null)
                {
                    return new UpdaterMessages.ApplicationUpdateInfo(false, null, null, null, null, null,
                        $"No download for platform: {platformId}", null, null);
                }

                // A platform-level ReleaseNote overrides the application-level one; otherwise the
                // application-level note is kept.
                releaseNote = platformNode.SelectSingleNode("ReleaseNote")?.InnerXml ?? releaseNote;
                downloadUrl = platformNode.SelectSingleNode("DownloadUrl")?.InnerText;
                // Checksums are lowercased; a missing element stays null.
                installerChecksum = platformNode.SelectSingleNode("Checksum")?.InnerText?.ToLowerInvariant();
                zipChecksum = platformNode.SelectSingleNode("ZipChecksum")?.InnerText?.ToLowerInvariant();
            }
            else
            {
                // No <Platforms> block: the values come from the Application element itself.
                downloadUrl = applicationNode.SelectSingleNode("DownloadUrl")?.InnerText;
                installerChecksum = applicationNode.SelectSingleNode("Checksum")?.InnerText?.ToLowerInvariant();
                zipChecksum = applicationNode.SelectSingleNode("ZipChecksum")?.InnerText?.ToLowerInvariant();
            }

            // Check if update is available using proper version comparison
            var isUpdateAvailable = CompareVersions(currentVersion, serverVersion) < 0;

            logger.LogInformation("Current version: {CurrentVersion}, Server version: {ServerVersion}, Update available: {IsUpdateAvailable}",
                currentVersion, serverVersion, isUpdateAvailable);

            // Per-version parses get an all-false policy, which the caller then replaces with the
            // global policy.
            var policy = evaluateDeprecation
                ? DeprecatingPolicyEvaluator.Evaluate(currentVersion, serverVersion)
                : new DeprecatingPolicy(false, false, false);

            // The argument order is: availability, version, note, URL, zip checksum, installer
            // checksum, error, policy, enable date.
            return new UpdaterMessages.ApplicationUpdateInfo(
                isUpdateAvailable,
                serverVersion,
                releaseNote,
                downloadUrl,
                zipChecksum,
                installerChecksum,
                null,
                policy,
                updateEnabledAtText);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error parsing version XML");
            return new UpdaterMessages.ApplicationUpdateInfo(false, null, null, null, null, null, $"XML parse error: {ex.Message}", null, null);
        }
    }


    /// <summary>
    /// Compare two version strings using System.Version for correct numeric comparison.
    /// Returns negative if currentVersion is older, zero if equal, positive if currentVersion is newer.
    /// </summary>
    private static int CompareVersions(string currentVersion, string? serverVersion)
    {
        // A missing server version compares as equal, so no update is reported.
        if (string.IsNullOrEmpty(serverVersion))
            return 0;

        try
        {
            // Version accepts two to four numeric parts; anything else, such as "1.2.3-beta",
            // throws and falls through to the string comparison.
            var current = new Version(currentVersion);
            var server = new Version(serverVersion);
            return current.CompareTo(server);
        }
        catch
        {
            // The fallback is an ordinal, case-insensitive comparison. Under it, "1.10" sorts
            // before "1.9" because '1' is less than '9'.
            return string.Compare(currentVersion, serverVersion, StringComparison.OrdinalIgnoreCase);
        }
    }

    #endregion
}
