/*
 * Builds the enriched installed-font list by asking the helper bridge actor for raw fonts, then
 * fetching activation records for all their paths from the database actor in one message. Each
 * font whose file still exists then gets an MD5, a path-based font id, a remote or local source, a
 * registration handle, and a family id. Lock reason, registration method, scope and provider come
 * from the platform helper. Two per-call dictionaries are shared across the loop: one avoids
 * rehashing a path seen twice, and one keeps fonts with equal MD5 on one family id. The hash
 * calculators and download folder are fixed when the service is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using HashAlgorithm = Quanero.Shareable.Contracts.Enums.HashAlgorithm;
using Quanero.InstalledFonts.Contracts.Enums;
using Quanero.InstalledFonts.Contracts.Interfaces;
using Quanero.InstalledFonts.Contracts.Models;
using Quanero.InstalledFonts.Extensions;
using Quanero.Shareable.Core.Extensions;
using DatabaseFontProvider = Quanero.Database.Contracts.Enums.FontProvider;
using DatabaseFontSource = Quanero.Database.Contracts.Enums.FontSource;
using ActorMessages = Quanero.Database.Contracts.ActorMessages;

namespace Quanero.InstalledFonts
{
    /// <summary>
    /// Core service for querying and enriching information about fonts installed on the system.
    /// </summary>
    /// <remarks>
    /// This service fetches raw installed-font data from helper service bridge and enriches it with
    /// database activation records to produce comprehensive font information.
    ///
    /// Data flow:
    /// 1. Fetches raw installed fonts from helper service bridge.
    /// 2. Merges with database activation records.
    /// 3. Computes metadata (MD5, timestamps, font IDs, source, provider and family IDs).
    /// 4. Returns the enriched list.
    /// </remarks>
    public sealed class InstalledFontsService : IInstalledFontsService
    {
        private readonly IActorDependencyResolver _actorDependencyResolver;
        private readonly IFileSystemHelper      _fileSystemHelper;
        private readonly ILogger<InstalledFontsService> _logger;
        private readonly IHashCalculator        _sha256HashCalculator;
        private readonly IHashCalculator        _md5HashCalculator;
        /// <summary>
        /// Resolved once here; any font path that starts with this folder is treated as remote by
        /// IsRemoteFontPath.
        /// </summary>
        private readonly string                 _appFontDownloadFolder;
        private readonly IInstalledFontsServiceHelper _platformHelper;

        public InstalledFontsService(
            IActorDependencyResolver actorDependencyResolver,
            IHashCalculatorFactory hashCalculatorFactory,
            IFileSystemHelper fileSystemHelper,
            IApplicationPathHelper applicationPathHelper,
            IInstalledFontsServiceHelper platformHelper,
            ILogger<InstalledFontsService> logger)
        {
            _actorDependencyResolver = actorDependencyResolver;
            _fileSystemHelper        = fileSystemHelper;
            _platformHelper          = platformHelper;
            _logger                  = logger;
            _sha256HashCalculator    = hashCalculatorFactory.Create(HashAlgorithm.Sha256);
            _md5HashCalculator       = hashCalculatorFactory.Create(HashAlgorithm.Md5);
            _appFontDownloadFolder   = applicationPathHelper.GetFolder(ApplicationFolder.FontDownloads);
        }

        /// <inheritdoc />
        public async Task<IList<InstalledFontInfo>> GetInstalledFontsAsync(CancellationToken ct = default)
        {
            // Both actors are resolved before any work starts, so a call with an unavailable actor
            // does no fetching.
            var crudDbActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);
            var helperServiceBridgeActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.HelperServiceBridgeActor);

            // 1. Fetch raw installed fonts
            var rawFonts = await FetchRawInstalledFontsAsync(helperServiceBridgeActor, ct);

            // 2. Fetch all activation records with RegistrationHandle in one batch
            var paths = rawFonts.Select(f => f.Path);
            var activationRecordsByPath = await FetchExistingRecordsByPathsAsync(
                crudDbActor,
                paths,
                ct);

            // 3. Build handle lookup from platform helper
            var handleLookup = _platformHelper.BuildRegistrationHandleLookup();

            // 4. Build MD5 resolution map
            var md5ResolutionByFontPath = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            _logger.LogInformation(
                "Fetched {Count} installed fonts from helper bridge",
                rawFonts.Count);

            // 5. Enrich each raw font with database information
            var result = new List<InstalledFontInfo>(rawFonts.Count);

            // Family ID cache: MD5 → familyId
            // Team fonts bypass this cache
            var md5ToFamilyId = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var raw in rawFonts)
            {
                // Checked once per font, so cancellation stops the loop between fonts rather than
                // in the middle of one.
                ct.ThrowIfCancellationRequested();

                // Fonts reported by the bridge but missing on disk are left out of the result
                // entirely, not returned with partial data.
                if (!_fileSystemHelper.FileSystem.File.Exists(raw.Path))
                {
                    _logger.LogWarning("Font file {Path} does not exist, skipping", raw.Path);

                    continue;
                }

                activationRecordsByPath.TryGetValue(raw.Path, out var activationRecord);
                // MD5 precedence is the stored record value if non-empty, then a hash already
                // computed in this call, then a fresh file hash; the map never holds empty
                // strings, so the null check is enough.
                var fontMd5 = !string.IsNullOrEmpty(activationRecord?.FontMd5)
                    ? activationRecord.FontMd5
                    : md5ResolutionByFontPath.GetValueOrDefault(raw.Path)
                      ?? await ResolveMd5Async(raw.Path, ct);

                // An empty MD5 means hashing failed (ResolveMd5Async already logged it), and the
                // font is dropped from the result.
                if (string.IsNullOrEmpty(fontMd5))

                    continue;

                // TryAdd keeps the first value stored for a path and does not overwrite it.
                md5ResolutionByFontPath.TryAdd(raw.Path, fontMd5);

                // Remote if the database record says so or the file sits under the download
                // folder, so a downloaded font with no record still counts as remote.
                var isRemote = activationRecord?.Source == DatabaseFontSource.Remote
                               || IsRemoteFontPath(raw.Path);

                var source = isRemote ? DatabaseFontSource.Remote : DatabaseFontSource.Local;

                var provider = _platformHelper.GetFontProvider(source, raw.Path);

                // Hashes the path, PostScript name and style index together, so each face of a
                // collection file gets its own id, and moving a file changes the id.
                var fontId = ComputeFontId(raw);

                // Both sides default to an empty string rather than null; the lookup's handle for
                // this path is combined via CoalesceWith with the handle stored on the activation
                // record.
                var registryHandle = handleLookup.GetValueOrDefault(raw.Path, string.Empty)
                                                 .CoalesceWith(activationRecord?.RegistrationHandle ?? string.Empty);

                var isCollectionFont = InstalledFontPathMetadata.IsCollectionFontFile(raw.Path);

                // The handle must be resolved before these three platform-helper calls, because
                // each takes it as input.
                var lockReason = _platformHelper.GetFontActivationLockReason(source, raw.Path, registryHandle);

                var registrationMethod = _platformHelper.GetRegistrationMethod(raw.Path, registryHandle);

                var scope = _platformHelper.GetActivationScope(raw.Scope, registryHandle);

                // Resolve familyId: team fonts use GenerateFamilyId(raw.FamilyName) directly
                var familyId = LocalFamilyIdResolver.ResolveFamilyId(raw, fontMd5, lockReason, md5ToFamilyId);

                var enrichment = new InstalledFontInfoEnrichment
                                     {
                                         FontPath = raw.Path,
                                         FontMd5 = fontMd5,
                                         FontId = fontId,
                                         IsRemote = isRemote,
                                         Source = source,
                                         Provider = provider,
                                         LockReason = lockReason,
                                         RegistrationMethod = registrationMethod,
                                         Scope = scope,
                                         RegistrationHandle = registryHandle,
                                         IsCollectionFont = isCollectionFont,
                                         LastUserActionTime = ResolveFileTimestamp(raw.Path),
                                         FamilyId = familyId
                                     };

                result.Add(raw.ToInstalledFontInfo(enrichment));
            }

            _logger.LogInformation("Enriched {Count} installed fonts", result.Count);

            return result;
        }

        private bool IsRemoteFontPath(string fontPath)
        {
            // A plain case-insensitive prefix test on the raw string; no path normalization is
            // done.
            return fontPath.StartsWith(_appFontDownloadFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Fetches raw installed fonts from the helper service bridge actor.
        /// </summary>
        private static async Task<List<InstalledFontRawItem>> FetchRawInstalledFontsAsync(
            IActorRef helperServiceBridgeActor,
            CancellationToken token)
        {
            // Each request carries a fresh GUID string as its identifier.
            var request = new GetInstalledFontsRequestMessage(Guid.NewGuid().ToString());

            var response = await helperServiceBridgeActor.Ask<GetInstalledFontsResponseMessage>(request, token);

            // A failed response or a null font list throws, so the caller gets either the full raw
            // list or an exception, never partial data.
            if (!response.Success || response.Fonts == null)
            {
                throw new InvalidOperationException(
                    $"Failed to fetch installed fonts: {response.ErrorMessage ?? "No data returned"}");
            }

            return response.Fonts;
        }

        /// <summary>
        /// Fetches activation records for the specified font paths in a single database query.
        /// </summary>
        /// <returns>Dictionary keyed by font path.</returns>
        private static async Task<Dictionary<string, FontActivationRecord>> FetchExistingRecordsByPathsAsync(
            IActorRef crudDbActor,
            IEnumerable<string> paths,
            CancellationToken token)
        {
            // All paths go in a single message; the response's Records dictionary is returned as
            // is and looked up by path in the caller.
            var message = new ActorMessages.GetActivationRecordsByPaths(paths);

            var response = await crudDbActor.Ask<ActorMessages.GetActivationRecordsByPathsResponse>(message, token);

            return response.Records;
        }

        private async Task<string> ResolveMd5Async(string fontPath, CancellationToken ct)
        {
            try
            {
                // Any exception from hashing is logged and turned into an empty string, which the
                // caller treats as "skip this font".
                return await _md5HashCalculator.ComputeFileHash(fontPath, ct);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to resolve MD5 for font {Path}", fontPath);

                return string.Empty;
            }
        }

        private DateTime ResolveFileTimestamp(string fontPath)
        {
            // Example: a file whose modification time is unavailable gets DateTime.UtcNow as its
            // last user action time.
            return _fileSystemHelper.GetFileLastModified(fontPath) ?? DateTime.UtcNow;
        }

        private string ComputeFontId(InstalledFontRawItem raw) =>
            _sha256HashCalculator.ComputeHash($"{raw.Path}:{raw.PsName}:{raw.StyleIndex}");
    }
}
