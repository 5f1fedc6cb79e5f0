/*
 * Turns the raw Data string of a received ZeroMQ message into a typed request object and checks
 * its fields before it is handed on. Most public methods follow the same steps: deserialize with
 * the injected JSON parser, throw InvalidOperationException when the parser returns null, then run
 * field rules that throw ArgumentException on the first rule that fails. Some requests carry no
 * payload and get a new empty object without parsing, and the font cache requests fall back to a
 * default object instead of throwing. State is fixed at construction: the parser, the pagination
 * limit, and an optional path-prefix validator used only by the copy and delete checks.
 */
using Microsoft.Extensions.Options;
using Quanero.FontBudgetManagement.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Config;
using Quanero.ZeroMqRequestHandlers.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.SystemIOBridge.Contracts.Interfaces;
using Quanero.SystemIOBridge.Contracts.Models;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Validators
{
    /// <summary>
    /// Validates and parses ZeroMQ message payloads
    /// </summary>
    public class ZeroMqMessageValidator : IZeroMqMessageValidator
    {
        /// <summary>
        /// Used to deserialize every parsed payload and also, in the audit-event checks, to
        /// test-serialize SubjectMetaData.
        /// </summary>
        private readonly IJsonParser _jsonParser;
        /// <summary>
        /// Optional. When it is null, ValidatePathAllowed accepts every path, so copy destinations
        /// and delete paths then get only the blank checks.
        /// </summary>
        private readonly IAllowedPathsValidator? _allowedPathsValidator;

        /// <summary>
        /// Upper bound on the Md5s list for both similar-fonts and version-details requests: 10
        /// hashes pass, 11 fail in ValidateBatchSize.
        /// </summary>
        private const int MaxSimilarFontsBatchSize = 10;
        /// <summary>
        /// Lower bound on font-diff pairs, checked before ValidateBatchSize so an empty or null
        /// list gets the "at least" message.
        /// </summary>
        private const int MinFontDiffPairCount = 1;
        /// <summary>
        /// Upper bound on font-diff pairs passed to ValidateBatchSize: 50 pairs pass, 51 fail.
        /// </summary>
        private const int MaxFontDiffPairCount = 50;

        /// <summary>
        /// Holds MaxPageSize, read by both pagination checks. The config object is taken once in
        /// the constructor and kept for the instance's lifetime.
        /// </summary>
        private readonly ZeroMQMessagePaginationConfig _paginationConfig;

        /// <summary>
        /// The path validator parameter defaults to null, which turns off the allowed-prefix checks
        /// on copy and delete paths.
        /// </summary>
        public ZeroMqMessageValidator(
            IJsonParser jsonParser,
            IOptions<ZeroMQMessagePaginationConfig> paginationOptions,
            IAllowedPathsValidator? allowedPathsValidator = null)
        {
            _jsonParser = jsonParser;
            _allowedPathsValidator = allowedPathsValidator;
            // Reads the options value once, so every later validation uses this same config
            // object.
            _paginationConfig = paginationOptions.Value;
        }

        /// <summary>
        /// Parses an activate/deactivate request. A null parse result throws
        /// InvalidOperationException before any field is read, so the field rules can dereference
        /// the request directly.
        /// </summary>
        public ActivateDeactivateRemoteFontsRequest ValidateAndParseActivationRequest(ZeroMqMessageReceived message)
        {
            // message.Data is the raw JSON payload string. Whatever the parser throws on malformed
            // JSON passes out of this method unchanged.
            var request = _jsonParser.Deserialize<ActivateDeactivateRemoteFontsRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize ActivateDeactivateRemoteFontsRequest from message payload");
            }

            // Any ArgumentException from the field rules propagates to the caller, and the request
            // is returned only when every rule passes.
            ValidateActivationRequest(request);
            return request;
        }

        public FontMetaDataApiRequest ValidateAndParseFetchMetadataRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<FontMetaDataApiRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize FontMetaDataApiRequest from message payload");
            }

            ValidateFetchMetadataRequest(request);

            return request;
        }

        public FontRequestAccessData ValidateAndParseFontRequestAccess(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<FontRequestAccessData>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize FontRequestAccessData from message payload");
            }

            ValidateFontRequestAccess(request);
            return request;
        }

        /// <summary>
        /// Checks run in order (Action, Source, Fonts list, then every font's Md5), and the first
        /// failure wins. A request missing both Action and Fonts reports only the Action error.
        /// </summary>
        private static void ValidateActivationRequest(ActivateDeactivateRemoteFontsRequest request)
        {
            if (string.IsNullOrWhiteSpace(request.Action))
            {
                throw new ArgumentException("Action cannot be null or empty");
            }

            if (string.IsNullOrWhiteSpace(request.Source))
            {
                throw new ArgumentException("Source cannot be null or empty");
            }

            if (request.Fonts == null || request.Fonts.Count == 0)
            {
                throw new ArgumentException("Fonts list cannot be null or empty");
            }

            // Validate MD5 values are present
            ValidateFontMd5Values(request.Fonts.Select(f => f.Md5));
        }

        /// <summary>
        /// Unlike activation, this request needs only one font with a non-blank Md5. Fonts with Md5
        /// values "" and "abc" pass here, but the same list would fail the all-fonts MD5 check used
        /// for activation.
        /// </summary>
        private static void ValidateFetchMetadataRequest(FontMetaDataApiRequest request)
        {
            if (request.Fonts.Count == 0)
            {
                throw new ArgumentException("Fonts list cannot be null");
            }

            // Passes when at least one font has a non-blank Md5, whatever the others hold.
            if (!request.Fonts.Where(f => !string.IsNullOrWhiteSpace(f.Md5)).Any())
            {
                throw new ArgumentException("At least one font with a valid MD5 hash must be provided");
            }
        }

        /// <summary>
        /// Access requests are keyed by StyleId rather than Md5, and, as with metadata fetches, one
        /// font with a non-blank StyleId is enough.
        /// </summary>
        private static void ValidateFontRequestAccess(FontRequestAccessData request)
        {
            if (request.Fonts.Count == 0)
            {
                throw new ArgumentException("Fonts list cannot be empty");
            }

            if (!request.Fonts.Where(f => !string.IsNullOrWhiteSpace(f.StyleId)).Any())
            {
                throw new ArgumentException("At least one font with a valid StyleId must be provided");
            }
        }

        /// <summary>
        /// Parse-only: any non-null result is accepted with no field rules.
        /// </summary>
        public ZeroMqGetAuthStatusRequest ValidateAndParseGetAuthStatusRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetAuthStatusRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetAuthStatusRequest from message payload");

            return request;
        }

        /// <summary>
        /// Parse-only like the other status and login-start requests: only a null parse result is
        /// rejected.
        /// </summary>
        public ZeroMqGetDeviceInfoRequest ValidateAndParseGetDeviceInfoRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetDeviceInfoRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetDeviceInfoRequest from message payload");

            return request;
        }

        /// <summary>
        /// Parse-only. The payload fields are not inspected here.
        /// </summary>
        public ZeroMqStartLoginRequest ValidateAndParseStartLoginRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqStartLoginRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqStartLoginRequest from message payload");

            return request;
        }

        /// <summary>
        /// Parse-only. Only a null parse result is rejected.
        /// </summary>
        public ZeroMqStartLogoutRequest ValidateAndParseStartLogoutRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqStartLogoutRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqStartLogoutRequest from message payload");

            return request;
        }

        /// <summary>
        /// Besides the null check, the only rule is a non-blank UserId.
        /// </summary>
        public ZeroMqSwitchWorkspaceRequest ValidateAndParseSwitchWorkspaceRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqSwitchWorkspaceRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize ZeroMqSwitchWorkspaceRequest from message payload");
            }

            // Whitespace-only values count as missing because IsNullOrWhiteSpace is used
            // throughout this class.
            if (string.IsNullOrWhiteSpace(request.UserId))
            {
                throw new ArgumentException("UserId cannot be null or empty");
            }

            return request;
        }

        /// <summary>
        /// A login completion must be either a success (Code and State) or a failure (ErrorCode).
        /// Any other combination is rejected.
        /// </summary>
        public ZeroMqCompleteLoginRequest ValidateAndParseCompleteLoginRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqCompleteLoginRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqCompleteLoginRequest from message payload");

            // Validate that either authorization data or error data is provided
            var hasAuthData = !string.IsNullOrWhiteSpace(request.Code) && !string.IsNullOrWhiteSpace(request.State);
            // The error path needs only ErrorCode, while the success path needs both Code and
            // State.
            var hasErrorData = !string.IsNullOrWhiteSpace(request.ErrorCode);

            // Code "x" with a blank State and no ErrorCode fails. Blank Code and State with
            // ErrorCode set passes. Both kinds of data present also passes.
            if (!hasAuthData && !hasErrorData)
            {
                throw new ArgumentException("CompleteLogin request must have either authorization data (code + state) or error data (errorCode)");
            }

            return request;
        }

        /// <summary>
        /// Parse-only, like the refresh-token and refresh-user-info requests below.
        /// </summary>
        public ZeroMqCancelLoginRequest ValidateAndParseCancelLoginRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqCancelLoginRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqCancelLoginRequest from message payload");
            return request;
        }

        public ZeroMqRefreshTokenRequest ValidateAndParseRefreshTokenRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqRefreshTokenRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqRefreshTokenRequest from message payload");
            return request;
        }

        public ZeroMqRefreshUserInfoRequest ValidateAndParseRefreshUserInfoRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqRefreshUserInfoRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqRefreshUserInfoRequest from message payload");
            return request;
        }

        /// <summary>
        /// Parses a direct activation request. The null check comes first so that
        /// ValidateFontActivationRequest can read Fonts and ActivationType.
        /// </summary>
        public DirectFontActivationRequest ValidateAndParseFontActivationRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<DirectFontActivationRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize DirectFontActivationRequest from message payload");
            }

            ValidateFontActivationRequest(request);
            return request;
        }

        /// <summary>
        /// Order is Fonts list, then ActivationType presence, then allowed value, then every font's
        /// Md5. A request with an empty list and a bad type reports the list error.
        /// </summary>
        private static void ValidateFontActivationRequest(DirectFontActivationRequest request)
        {
            if (request.Fonts == null || request.Fonts.Count == 0)
            {
                throw new ArgumentException("Fonts list cannot be null or empty");
            }

            if (string.IsNullOrWhiteSpace(request.ActivationType))
            {
                throw new ArgumentException("ActivationType cannot be null or empty");
            }

            // The value is lowercased before the lookup, so "Temporary" and "PERMANENT" pass. No
            // trimming is done, so " temporary" with a leading space fails.
            var validTypes = new[] { "temporary", "permanent" };
            if (!validTypes.Contains(request.ActivationType.ToLowerInvariant()))
            {
                throw new ArgumentException($"Invalid ActivationType '{request.ActivationType}'. Must be 'Temporary' or 'Permanent'");
            }

            // Validate MD5 values are present
            ValidateFontMd5Values(request.Fonts.Select(f => f.Md5));
        }

        /// <summary>
        /// Parses a sync-status listing whose paging fields are optional. Omitting both paging
        /// fields passes.
        /// </summary>
        public ZeroMqGetAllFontsSyncStatusRequest ValidateAndParseGetAllFontsSyncStatusRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetAllFontsSyncStatusRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetAllFontsSyncStatusRequest from message payload");

            ValidateGetAllFontsSyncStatusRequest(request);

            return request;
        }

        /// <summary>
        /// Instance method rather than static because it reads MaxPageSize from the stored
        /// pagination config.
        /// </summary>
        private void ValidateGetAllFontsSyncStatusRequest(ZeroMqGetAllFontsSyncStatusRequest request)
        {
            // Paging is all-or-nothing: Page 2 with no PageSize fails here before any range check
            // runs.
            if (request.Page.HasValue != request.PageSize.HasValue)
            {
                throw new ArgumentException("Page and PageSize must be provided together or not at all");
            }

            if (request.Page.HasValue)
            {
                // Page is 1-based, so 0 and negative values fail.
                if (request.Page.Value < 1)
                {
                    throw new ArgumentException("Page must be greater than or equal to 1");
                }
            }

            if (request.PageSize.HasValue)
            {
                if (request.PageSize.Value < 1)
                {
                    throw new ArgumentException("PageSize must be greater than or equal to 1");
                }

                // With MaxPageSize set to 100, PageSize 100 passes and 101 fails, and the limit
                // appears in the message.
                if (request.PageSize.Value > _paginationConfig.MaxPageSize)
                {
                    throw new ArgumentException($"PageSize must not exceed {_paginationConfig.MaxPageSize}");
                }
            }
        }

        /// <summary>
        /// Parses a sync-status lookup keyed by a list of MD5 strings.
        /// </summary>
        public ZeroMqGetFontsSyncStatusByMdFivesRequest ValidateAndParseGetFontsSyncStatusByMdFivesRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetFontsSyncStatusByMdFivesRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetFontsSyncStatusByMdFivesRequest from message payload");
            }

            ValidateGetFontsSyncStatusByMdFivesRequest(request);

            return request;
        }

        /// <summary>
        /// Order is list presence, then blank entries, then duplicates. Blank values are therefore
        /// rejected before the duplicate grouping could see them.
        /// </summary>
        private static void ValidateGetFontsSyncStatusByMdFivesRequest(ZeroMqGetFontsSyncStatusByMdFivesRequest request)
        {
            if (request.MdFives == null || request.MdFives.Count == 0)
            {
                throw new ArgumentException("MdFives list cannot be null or empty");
            }

            // Validate MD5 values are present and unique
            ValidateFontMd5Values(request.MdFives);
            // Duplicates are matched without regard to case, so "ABC" and "abc" in one list are
            // rejected together.
            ValidateNoDuplicateMd5s(request.MdFives);
        }

        /// <summary>
        /// Parse-only. Only a null parse result is rejected.
        /// </summary>
        public ZeroMqRefreshRemoteAssetListRequest ValidateAndParseRefreshRemoteAssetListRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqRefreshRemoteAssetListRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqRefreshRemoteAssetListRequest from message payload");

            return request;
        }

        /// <summary>
        /// Parse-only, returning the deserialized preferences query as is.
        /// </summary>
        public ZeroMqGetNextGenPreferencesRequest ValidateAndParseGetNextGenPreferencesRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetNextGenPreferencesRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetNextGenPreferencesRequest from message payload");

            return request;
        }

        /// <summary>
        /// Setting a preference needs both a non-blank Key and a non-blank Value. Key is checked
        /// first.
        /// </summary>
        public ZeroMqSetNextGenPreferenceRequest ValidateAndParseSetNextGenPreferenceRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqSetNextGenPreferenceRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize ZeroMqSetNextGenPreferenceRequest from message payload");
            }

            if (string.IsNullOrWhiteSpace(request.Key))
            {
                throw new ArgumentException("Key cannot be null or empty");
            }

            if (string.IsNullOrWhiteSpace(request.Value))
            {
                throw new ArgumentException("Value cannot be null or empty");
            }

            return request;
        }

        /// <summary>
        /// Parse-only, like the sync-progress request below.
        /// </summary>
        public ZeroMqGetAllCleanupProgressRequest ValidateAndParseGetAllCleanupProgressRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetAllCleanupProgressRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetAllCleanupProgressRequest from message payload");

            return request;
        }

        public ZeroMqGetSyncProgressRequest ValidateAndParseGetSyncProgressRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetSyncProgressRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetSyncProgressRequest from message payload");

            return request;
        }

        /// <summary>
        /// Shared list check. Null or zero items fail with the itemName message, more than maxSize
        /// fail with the count message, and exactly maxSize passes. itemName appears only in the
        /// first message.
        /// </summary>
        private static void ValidateBatchSize<T>(ICollection<T>? items, int maxSize, string itemName)
        {
            if (items == null || items.Count == 0)
            {
                throw new ArgumentException($"{itemName} cannot be null or empty");
            }

            if (items.Count > maxSize)
            {
                throw new ArgumentException($"Batch size {items.Count} exceeds maximum allowed ({maxSize})");
            }
        }

        /// <summary>
        /// Validates that all MD5 values in the collection are non-null and non-empty
        /// </summary>
        /// <param name="md5Values">Collection of MD5 string values to validate</param>
        /// <exception cref="ArgumentException">Thrown when any MD5 is null or empty</exception>
        private static void ValidateFontMd5Values(IEnumerable<string> md5Values)
        {
            // Collects the blank entries so the error can report how many there are: "a", "" and "
            // " gives a count of 2. An empty input passes because nothing is collected.
            var nullOrEmptyMd5s = md5Values.Where(string.IsNullOrWhiteSpace).ToList();
            if (nullOrEmptyMd5s.Count > 0)
            {
                throw new ArgumentException($"Request contains {nullOrEmptyMd5s.Count} font(s) with null or empty MD5. All fonts must have valid MD5 values.");
            }
        }

        /// <summary>
        /// Validates that there are no duplicate MD5 values in the collection
        /// </summary>
        /// <param name="md5Values">Collection of MD5 string values to check for duplicates</param>
        /// <exception cref="ArgumentException">Thrown when duplicate MD5s are found</exception>
        private static void ValidateNoDuplicateMd5s(IEnumerable<string> md5Values)
        {
            // Grouping uses OrdinalIgnoreCase, and each key keeps its first-seen spelling. "AA",
            // "aa", "bb" yields one duplicate, reported as "AA".
            var duplicateMd5s = md5Values
                .GroupBy(md5 => md5, StringComparer.OrdinalIgnoreCase)
                .Where(g => g.Count() > 1)
                .Select(g => g.Key)
                .ToList();

            if (duplicateMd5s.Count > 0)
            {
                // All duplicate keys are joined with ", " into the single exception message.
                throw new ArgumentException($"Request contains duplicate MD5(s): {string.Join(", ", duplicateMd5s)}. Each MD5 must appear only once in the request.");
            }
        }

        /// <summary>
        /// Only the list size is checked (1 to 100 paths). Individual entries are not checked for
        /// blanks or against the allowed prefixes.
        /// </summary>
        public PathExistsRequest ValidateAndParsePathExistsRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<PathExistsRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize PathExistsRequest from message payload");
            }

            // 100 paths pass and 101 fail, with "Paths array" used in the empty-list message.
            ValidateBatchSize(request.Paths, 100, "Paths array");

            return request;
        }

        /// <summary>
        /// Copy items need a non-blank Source and Destination, and only the Destination goes
        /// through the allowed-prefix check.
        /// </summary>
        public CopyRequest ValidateAndParseCopyRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<CopyRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize CopyRequest from message payload");

            // Limits a copy batch to 1 to 100 items before the per-item loop runs.
            ValidateBatchSize(request.Items, 100, "Items array");

            // The loop stops at the first bad item, so the error names only that one item's
            // problem.
            foreach (var item in request.Items)
            {
                if (string.IsNullOrWhiteSpace(item.Source))
                {
                    throw new ArgumentException("Source path cannot be null or empty");
                }

                if (string.IsNullOrWhiteSpace(item.Destination))
                {
                    throw new ArgumentException("Destination path cannot be null or empty");
                }

                // Throws with the "Copy destination" context when the optional path validator
                // rejects the path.
                ValidatePathAllowed(item.Destination, "Copy destination");
            }

            return request;
        }

        /// <summary>
        /// Delete items are reduced to their Path values, each of which must be non-blank and pass
        /// the prefix check.
        /// </summary>
        public DeleteRequest ValidateAndParseDeleteRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<DeleteRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize DeleteRequest from message payload");

            // Same 1-to-100 item limit as copy requests.
            ValidateBatchSize(request.Items, 100, "Items array");

            foreach (var path in request.Items.Select(item => item.Path))
            {
                if (string.IsNullOrWhiteSpace(path))
                {
                    throw new ArgumentException("Path cannot be null or empty");
                }

                // Uses the "Delete path" context, so a rejected path gives "Delete path path is
                // not under an allowed prefix: …".
                ValidatePathAllowed(path, "Delete path");
            }

            return request;
        }

        /// <summary>
        /// Plugin install needs 1 to 50 app targets, each with an AppId and a Version in range.
        /// </summary>
        public PluginInstallRequest ValidateAndParsePluginInstallRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<PluginInstallRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize PluginInstallRequest from message payload");

            // Fires for null or empty lists with an "Apps list" message, before ValidateBatchSize
            // would report the same case.
            if (request.Apps == null || request.Apps.Count == 0)
            {
                throw new ArgumentException("Apps list cannot be null or empty");
            }

            // After the check above, only the 50-app cap can fail here: 51 apps fail.
            ValidateBatchSize(request.Apps, 50, "Apps array");

            foreach (var app in request.Apps)
            {
                ValidatePluginAppTarget(app);
            }

            return request;
        }

        /// <summary>
        /// Applies exactly the same list and per-app rules as plugin install.
        /// </summary>
        public PluginUninstallRequest ValidateAndParsePluginUninstallRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<PluginUninstallRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize PluginUninstallRequest from message payload");

            if (request.Apps == null || request.Apps.Count == 0)
            {
                throw new ArgumentException("Apps list cannot be null or empty");
            }

            ValidateBatchSize(request.Apps, 50, "Apps array");

            foreach (var app in request.Apps)
            {
                ValidatePluginAppTarget(app);
            }

            return request;
        }

        /// <summary>
        /// AppId must be non-blank, and Version must be in the inclusive range 2000 to 3000. AppId
        /// is checked first.
        /// </summary>
        private static void ValidatePluginAppTarget(PluginAppTarget app)
        {
            if (string.IsNullOrWhiteSpace(app.AppId))
            {
                throw new ArgumentException("AppId cannot be null or empty");
            }

            // Both ends are included: 2000 and 3000 pass, while 1999 and 3001 fail.
            if (app.Version < 2000 || app.Version > 3000)
            {
                throw new ArgumentException($"Version {app.Version} is out of valid range (2000-3000)");
            }
        }

        /// <summary>
        /// When no validator is injected the condition is false and every path passes. Otherwise
        /// the context starts the message, as in "Copy destination path is not under an allowed
        /// prefix: …".
        /// </summary>
        private void ValidatePathAllowed(string path, string context)
        {
            if (_allowedPathsValidator != null && !_allowedPathsValidator.IsPathAllowed(path))
            {
                throw new ArgumentException($"{context} path is not under an allowed prefix: {path}");
            }
        }

        /// <summary>
        /// Parses an installed-fonts query, then checks its optional paging and source filter.
        /// </summary>
        public ZeroMqGetInstalledFontsMetadata ValidateAndParseGetInstalledFontsMetadataRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetInstalledFontsMetadata>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetInstalledFontsMetadata from message payload");

            ValidateGetInstalledFontsMetadataRequest(request);

            return request;
        }

        /// <summary>
        /// Parse-only. Only a null parse result is rejected.
        /// </summary>
        public ZeroMqPlistChangeRequest ValidateAndParsePlistChangeRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqPlistChangeRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqPlistChangeRequest from message payload");

            return request;
        }

        /// <summary>
        /// Parse-only, like the performance-budget request below.
        /// </summary>
        public ZeroMqRefreshInstalledFontsRequest ValidateAndParseRefreshInstalledFontsRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqRefreshInstalledFontsRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqRefreshInstalledFontsRequest from message payload");

            return request;
        }

        public ZeroMqGetFontPerformanceBudgetRequest ValidateAndParseGetFontPerformanceBudgetRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetFontPerformanceBudgetRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetFontPerformanceBudgetRequest from message payload");

            return request;
        }

        /// <summary>
        /// Paging is checked before the source filter, so a request with bad paging and a bad
        /// source reports the paging error.
        /// </summary>
        private void ValidateGetInstalledFontsMetadataRequest(ZeroMqGetInstalledFontsMetadata request)
        {
            ValidatePaginationParameters(request.PageNo, request.PageSize);

            ValidateSourceFilter(request.Source);
        }

        /// <summary>
        /// Same rules as the sync-status paging check, but the page field is named PageNo in
        /// messages. Both present or both absent, PageNo at least 1, and PageSize from 1 to
        /// MaxPageSize.
        /// </summary>
        private void ValidatePaginationParameters(int? pageNo, int? pageSize)
        {
            if (pageNo.HasValue != pageSize.HasValue)
            {
                throw new ArgumentException("PageNo and PageSize must be provided together or not at all");
            }

            // Only evaluated as a range check when PageNo is present. The pairing rule above
            // already guarantees PageSize is present too.
            if (pageNo.HasValue && pageNo.Value < 1)
            {
                throw new ArgumentException("PageNo must be greater than or equal to 1");
            }

            if (pageSize.HasValue)
            {
                if (pageSize.Value < 1)
                {
                    throw new ArgumentException("PageSize must be greater than or equal to 1");
                }

                if (pageSize.Value > _paginationConfig.MaxPageSize)
                {
                    throw new ArgumentException($"PageSize must not exceed {_paginationConfig.MaxPageSize}");
                }
            }
        }

        /// <summary>
        /// A null or blank source means no filter and passes.
        /// </summary>
        private static void ValidateSourceFilter(string? source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return;
            }

            // Trimmed and lowercased, so " Remote " and "LOCAL" pass, while "remote2" fails. The
            // error echoes the original, untrimmed value.
            var normalizedSource = source.Trim().ToLowerInvariant();
            if (normalizedSource != "local" && normalizedSource != "remote")
            {
                throw new ArgumentException($"Invalid Source '{source}'. Must be 'Local' or 'Remote'.");
            }
        }

        /// <summary>
        /// Ignores the message entirely: no deserialization, so any payload, including malformed
        /// JSON, yields an empty request.
        /// </summary>
        public ZeroMqGetOfflineStateRequest ValidateAndParseGetOfflineStateRequest(ZeroMqMessageReceived message)
        {
            // No payload to validate for offline mode command
            return new ZeroMqGetOfflineStateRequest();
        }

        /// <summary>
        /// Ignores the payload and returns a new empty request, as do the next two methods.
        /// </summary>
        public ZeroMqGetUpdaterContextRequest ValidateAndParseGetUpdaterContextRequest(ZeroMqMessageReceived message)
        {
            return new ZeroMqGetUpdaterContextRequest();
        }

        public ZeroMqGetAppDeprecatedBlockedRequest ValidateAndParseGetAppDeprecatedBlockedRequest(ZeroMqMessageReceived message)
        {
            return new ZeroMqGetAppDeprecatedBlockedRequest();
        }

        public ZeroMqClearAppDeprecatedBlockedRequest ValidateAndParseClearAppDeprecatedBlockedRequest(ZeroMqMessageReceived message)
        {
            return new ZeroMqClearAppDeprecatedBlockedRequest();
        }

        /// <summary>
        /// A true AppDeprecatedAndBlocked flag needs a non-blank BlockedAtAppVersion. With the flag
        /// false, a missing version passes.
        /// </summary>
        public ZeroMqSetAppDeprecatedBlockedRequest ValidateAndParseSetAppDeprecatedBlockedRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqSetAppDeprecatedBlockedRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize SET_APP_DEPRECATED_BLOCKED payload");

            if (request.AppDeprecatedAndBlocked && string.IsNullOrWhiteSpace(request.BlockedAtAppVersion))
            {
                throw new ArgumentException("BlockedAtAppVersion is required when AppDeprecatedAndBlocked is true");
            }

            return request;
        }

        /// <summary>
        /// Parse-only. Only a null parse result is rejected.
        /// </summary>
        public ZeroMqGetLocalFontsScanStatusRequest ValidateAndParseGetLocalFontsScanStatusRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetLocalFontsScanStatusRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetLocalFontsScanStatusRequest from message payload");

            return request;
        }

        /// <summary>
        /// A null parse result is replaced with a default request instead of throwing, so an empty
        /// or "null" payload still produces a usable object.
        /// </summary>
        public Quanero.FontCacheCleanup.Contracts.Models.FontCacheCleanupRequest ValidateAndParseFontCacheCleanupRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<Quanero.FontCacheCleanup.Contracts.Models.FontCacheCleanupRequest>(message.Data) ??
                new Quanero.FontCacheCleanup.Contracts.Models.FontCacheCleanupRequest();

            return request;
        }

        /// <summary>
        /// Same fallback as the cleanup request: null parses become a default restart request.
        /// </summary>
        public Quanero.FontCacheCleanup.Contracts.Models.FontCacheRestartRequest ValidateAndParseFontCacheRestartRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<Quanero.FontCacheCleanup.Contracts.Models.FontCacheRestartRequest>(message.Data) ??
                new Quanero.FontCacheCleanup.Contracts.Models.FontCacheRestartRequest();

            return request;
        }

        /// <summary>
        /// Parses a similar-fonts lookup by MD5 list.
        /// </summary>
        public SimilarFontsRequestData ValidateAndParseSimilarFontsRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<SimilarFontsRequestData>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize SimilarFontsRequestData from message payload");
            }

            ValidateSimilarFontsRequest(request);
            return request;
        }

        /// <summary>
        /// Size (1 to 10) first, then blank entries, then case-insensitive duplicates. A list of 11
        /// fails on size even if it also holds duplicates.
        /// </summary>
        private static void ValidateSimilarFontsRequest(SimilarFontsRequestData request)
        {
            ValidateBatchSize(request.Md5s, MaxSimilarFontsBatchSize, "Md5s list");
            ValidateFontMd5Values(request.Md5s);
            ValidateNoDuplicateMd5s(request.Md5s);
        }

        /// <summary>
        /// Parses a font diff request made of from/to MD5 pairs.
        /// </summary>
        public FontDiffRequestData ValidateAndParseFontDiffRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<FontDiffRequestData>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize FontDiffRequestData from message payload");
            }

            ValidateFontDiffRequest(request);

            return request;
        }

        private static void ValidateFontDiffRequest(FontDiffRequestData request)
        {
            // A null or empty pairs list fails here with the "at least" message, leaving
            // ValidateBatchSize to enforce only the 50-pair maximum.
            if (request.Pairs == null || request.Pairs.Count < MinFontDiffPairCount)
            {
                throw new ArgumentException($"Pairs list must contain at least {MinFontDiffPairCount} entry.");
            }

            ValidateBatchSize(request.Pairs, MaxFontDiffPairCount, "Pairs list");

            foreach (var pair in request.Pairs)
            {
                // Each pair needs both hashes. The first pair missing either one stops validation.
                if (string.IsNullOrWhiteSpace(pair.FromMd5) || string.IsNullOrWhiteSpace(pair.ToMd5))
                {
                    throw new ArgumentException("Each pair must have non-empty fromMd5 and toMd5.");
                }

                // Passes the pair's two hashes as a two-element collection through the shared
                // blank-MD5 check.
                ValidateFontMd5Values([pair.FromMd5, pair.ToMd5]);
            }
        }

        /// <summary>
        /// Only DocumentPath is required. It is not passed through the allowed-prefix check used
        /// for copy and delete.
        /// </summary>
        public WriteDocumentProjectIdRequestData ValidateAndParseWriteDocumentProjectIdRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<WriteDocumentProjectIdRequestData>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize WriteDocumentProjectIdRequestData from message payload");
            }

            if (string.IsNullOrWhiteSpace(request.DocumentPath))
            {
                throw new ArgumentException("DocumentPath is required.");
            }

            return request;
        }

        /// <summary>
        /// Parses a version-details lookup with the same MD5-list rules as similar-fonts requests.
        /// </summary>
        public GetVersionDetailsRequestData ValidateAndParseGetVersionDetailsRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<GetVersionDetailsRequestData>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize GetVersionDetailsRequestData from message payload");
            }

            ValidateGetVersionDetailsRequest(request);
            return request;
        }

        /// <summary>
        /// Reuses the similar-fonts cap, so at most 10 unique, non-blank MD5s are allowed.
        /// </summary>
        private static void ValidateGetVersionDetailsRequest(GetVersionDetailsRequestData request)
        {
            ValidateBatchSize(request.Md5s, MaxSimilarFontsBatchSize, "Md5s list");
            ValidateFontMd5Values(request.Md5s);
            ValidateNoDuplicateMd5s(request.Md5s);
        }

        /// <summary>
        /// Returns a new empty request without reading the payload, as do the next two methods.
        /// </summary>
        public ZeroMqGetBackgroundServiceStateRequest ValidateAndParseGetBackgroundServiceStateRequest(ZeroMqMessageReceived message)
        {
            return new ZeroMqGetBackgroundServiceStateRequest();
        }

        public ZeroMqGetPanelConfigRequest ValidateAndParseGetPanelConfigRequest(ZeroMqMessageReceived message)
        {
            return new ZeroMqGetPanelConfigRequest();
        }

        public ZeroMqGetAnalyticsContextSnapshotRequest ValidateAndParseGetAnalyticsContextSnapshotRequest(ZeroMqMessageReceived message)
        {
            // Analytics snapshot has no request payload — an empty request is returned.
            return new ZeroMqGetAnalyticsContextSnapshotRequest();
        }

        /// <summary>
        /// An empty or whitespace payload skips the parser and yields a default request, so a
        /// missing body is not an error here.
        /// </summary>
        public ZeroMqDeactivateUnusedFontsForBudgetRequest ValidateAndParseDeactivateUnusedFontsForBudgetRequest(ZeroMqMessageReceived message)
        {
            if (string.IsNullOrWhiteSpace(message.Data))
            {
                // No payload — return a default request.
                return new ZeroMqDeactivateUnusedFontsForBudgetRequest();
            }

            // A non-blank payload that parses to null is still rejected.
            var request = _jsonParser.Deserialize<ZeroMqDeactivateUnusedFontsForBudgetRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqDeactivateUnusedFontsForBudgetRequest from message payload");

            // A mode that is present must be one of the enum's named members. A numeric value
            // outside them, such as 99, fails, and an absent mode passes.
            if (request.ModeOrNull.HasValue && !Enum.IsDefined(request.ModeOrNull.Value))
            {
                throw new ArgumentException($"Invalid mode '{request.ModeOrNull.Value}'. Must be MaxPerformance, Balanced, or MaxCapacity.");
            }

            return request;
        }

        /// <summary>
        /// Page and PageSize must each be at least 1. No upper limit from the pagination config is
        /// applied here.
        /// </summary>
        public ZeroMqGetActiveConflictsRequest ValidateAndParseGetActiveConflictsRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetActiveConflictsRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetActiveConflictsRequest from message payload");
            }

            if (request.Page < 1)
            {
                throw new ArgumentException("Page must be greater than 0.");
            }

            if (request.PageSize < 1)
            {
                throw new ArgumentException("PageSize must be greater than 0.");
            }

            return request;
        }

        /// <summary>
        /// Uses the same page rules as active-conflict queries, again without a MaxPageSize limit.
        /// </summary>
        public ZeroMqGetConflictResolutionHistoryRequest ValidateAndParseGetConflictResolutionHistoryRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetConflictResolutionHistoryRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetConflictResolutionHistoryRequest from message payload");
            }

            if (request.Page < 1)
            {
                throw new ArgumentException("Page must be greater than 0.");
            }

            if (request.PageSize < 1)
            {
                throw new ArgumentException("PageSize must be greater than 0.");
            }

            return request;
        }

        /// <summary>
        /// Overriding a decision needs a non-blank UserId, PsName and ActivationId, checked in that
        /// order.
        /// </summary>
        public ZeroMqOverrideConflictDecisionRequest ValidateAndParseOverrideConflictDecisionRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqOverrideConflictDecisionRequest>(message.Data);
            if (request == null)
            {
                throw new InvalidOperationException("Failed to deserialize ZeroMqOverrideConflictDecisionRequest from message payload");
            }

            if (string.IsNullOrWhiteSpace(request.UserId))
            {
                throw new ArgumentException("UserId cannot be null or empty.");
            }

            if (string.IsNullOrWhiteSpace(request.PsName))
            {
                throw new ArgumentException("PsName cannot be null or empty.");
            }

            if (string.IsNullOrWhiteSpace(request.ActivationId))
            {
                throw new ArgumentException("ActivationId cannot be null or empty.");
            }

            return request;
        }

        /// <summary>
        /// ProxyUri must be non-blank and parse as an absolute URI. The blank check comes first so
        /// an empty value gets its own message.
        /// </summary>
        public ZeroMqGetProxyCredentialsRequest ValidateAndParseGetProxyCredentialsRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqGetProxyCredentialsRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqGetProxyCredentialsRequest from message payload");

            if (string.IsNullOrWhiteSpace(request.ProxyUri))
            {
                throw new ArgumentException("ProxyUri cannot be null or empty");
            }

            // UriKind.Absolute rejects relative references, and the parsed Uri is discarded
            // because only the check matters.
            if (!Uri.TryCreate(request.ProxyUri, UriKind.Absolute, out _))
            {
                throw new ArgumentException("ProxyUri must be a valid absolute URI");
            }

            return request;
        }

        /// <summary>
        /// Same URI rules as the credentials lookup, then a non-blank Username and Password,
        /// checked in that order.
        /// </summary>
        public ZeroMqSetProxyCredentialsRequest ValidateAndParseSetProxyCredentialsRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqSetProxyCredentialsRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqSetProxyCredentialsRequest from message payload");

            if (string.IsNullOrWhiteSpace(request.ProxyUri))
            {
                throw new ArgumentException("ProxyUri cannot be null or empty");
            }

            if (!Uri.TryCreate(request.ProxyUri, UriKind.Absolute, out _))
            {
                throw new ArgumentException("ProxyUri must be a valid absolute URI");
            }

            if (string.IsNullOrWhiteSpace(request.Username))
            {
                throw new ArgumentException("Username cannot be null or empty");
            }

            if (string.IsNullOrWhiteSpace(request.Password))
            {
                throw new ArgumentException("Password cannot be null or empty");
            }

            return request;
        }

        /// <summary>
        /// The event list must be non-empty, and each event is validated in order. The first
        /// invalid event aborts the whole request.
        /// </summary>
        public ZeroMqTrackAuditEventRequest ValidateAndParseTrackAuditEventRequest(ZeroMqMessageReceived message)
        {
            var request = _jsonParser.Deserialize<ZeroMqTrackAuditEventRequest>(message.Data) ??
                throw new InvalidOperationException("Failed to deserialize ZeroMqTrackAuditEventRequest from message payload");

            // Validate each event
            if (request.Events == null || request.Events.Count == 0)
            {
                throw new ArgumentException("Events array cannot be null or empty");
            }

            foreach (var eventItem in request.Events)
            {
                ValidateTrackAuditEventItem(eventItem);
            }

            return request;
        }

        /// <summary>
        /// Instance method because the metadata check serializes through the injected parser.
        /// </summary>
        private void ValidateTrackAuditEventItem(ZeroMqTrackAuditEventItem request)
        {
            // Validate required fields
            if (string.IsNullOrWhiteSpace(request.Operation))
            {
                throw new ArgumentException("Operation cannot be null or empty");
            }

            if (string.IsNullOrWhiteSpace(request.OperationState))
            {
                throw new ArgumentException("OperationState cannot be null or empty");
            }

            if (request.EventTypes == null || request.EventTypes.Count == 0)
            {
                throw new ArgumentException("EventTypes cannot be null or empty");
            }

            // Validate OperationState values
            var normalizedState = request.OperationState.ToLowerInvariant();
            // Lowercased before comparing, so "Success" and "FAILURE" pass. No trimming is done,
            // so "success " fails.
            if (normalizedState != "success" && normalizedState != "failure")
            {
                throw new ArgumentException("OperationState must be either 'success' or 'failure'");
            }

            // Validate that Error data is provided when OperationState is Failure
            if (normalizedState == "failure")
            {
                // A failure event must carry both ErrorCode and ErrorMessage. Success events are
                // not checked for them.
                if (string.IsNullOrWhiteSpace(request.ErrorCode) || string.IsNullOrWhiteSpace(request.ErrorMessage))
                {
                    throw new ArgumentException("ErrorCode and ErrorMessage are required when OperationState is failure");
                }
            }

            // Validate SubjectMetaData contains serializable values
            if (request.SubjectMetaData.Count > 0)
            {
                // Serialization is attempted only when the dictionary has entries, so an empty
                // metadata dictionary skips the serializer.
                ValidateSubjectMetaDataIsSerializable(request.SubjectMetaData);
            }
        }

        /// <summary>
        /// Serializes the dictionary and discards the output, which is used only as a test. Any
        /// exception becomes an ArgumentException that keeps the original as its inner exception
        /// and includes its message text.
        /// </summary>
        private void ValidateSubjectMetaDataIsSerializable(Dictionary<string, object> subjectMetaData)
        {
            // Attempt to serialize the dictionary to ensure all values are JSON-serializable
            try
            {
                _jsonParser.Serialize(subjectMetaData);
            }
            catch (Exception ex)
            {
                throw new ArgumentException($"SubjectMetaData contains non-serializable values: {ex.Message}", ex);
            }
        }
    }
}
