/*
 * Windows helper that splits each batch between the two base-class routes by checking the font
 * registry. For each font it reads the value stored under that font's registry key name and
 * compares it, ignoring case, with the requested path. Activation sends fonts whose registry entry
 * already matches to font IO and the rest to the actor stream. Deactivation does the reverse. The
 * font IO batch is awaited before the stream batch is sent.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.IpcMessage.Request;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Quanero.Sync.Interface;
using Akka.Streams.Dsl;


namespace Quanero.Sync.Helper.OsToDbConsistency
{
    public class OsToDbConsistencyHelperWin : OsToDbConsistencyHelperBase
    {
        private readonly IFontRegistryHelper fontRegistryHelper;
        private readonly IRegistryService registryService;
        private readonly ILogger<OsToDbConsistencyHelperWin> logger;

        public OsToDbConsistencyHelperWin(IFontRegistryHelper fontRegistryHelper, IRegistryService registryService, IJsonParser jsonParser, ILogger<OsToDbConsistencyHelperWin> logger) : base(jsonParser)
        {
            this.fontRegistryHelper = fontRegistryHelper;
            this.registryService = registryService;
            this.logger = logger;
        }

        public override async Task ActivateFonts(IList<(string fontId, string fontPath)> fontIdAndPaths, IActorRef activationDeactivationActorRef, IActorRef fontIoIpcClientActorRef)
        {
            if (!fontIdAndPaths.Any())
            {
                return;
            }

            logger.LogInformation("Activating Fonts Count: {Count} Ids: {Ids}", fontIdAndPaths.Count, string.Join(", ", fontIdAndPaths));

            // A lazy query. The registry key name is worked out when GetKeyValue enumerates it,
            // and again for each font in the loop below. The lookup therefore depends on
            // GetRegistryKeyNameById returning the same name for the same id.
            var registyKeys = fontIdAndPaths.Select(x => this.fontRegistryHelper.GetRegistryKeyNameById(x.fontId));

            var fontRegistryKeyPath = this.fontRegistryHelper.GetRegistryKeyPathToBeModified();

            var registryKeyValues = registryService.GetKeyValue(fontRegistryKeyPath, registyKeys);

            var fontIdsToBeActivatedUsingFontIo = new List<(string fontId, string fontPath)>();
            var fontIdsToBeActivatedUsingStream = new List<(string fontId, string fontPath)>();

            foreach (var tuple in fontIdAndPaths)
            {
                var fontId = tuple.fontId;
                var registryKey = this.fontRegistryHelper.GetRegistryKeyNameById(fontId);

                var registryValue = (string?)null;
                var doesValueExists = registryKeyValues.TryGetValue(registryKey, out registryValue);

                // A font goes to font IO only when its key exists and holds the same path. For
                // example, a registry value "C:\Fonts\A.TTF" and a path "c:\fonts\a.ttf" match, so
                // that font goes to font IO. A missing key, or a different path, sends the font to
                // the stream route.
                if (doesValueExists && string.Equals(registryValue, tuple.fontPath, StringComparison.OrdinalIgnoreCase))
                {
                    fontIdsToBeActivatedUsingFontIo.Add(tuple);
                }
                else
                {
                    fontIdsToBeActivatedUsingStream.Add(tuple);
                }
            }


            // Font IO runs first and is awaited, so any exception from the Ask stops the stream
            // batch from being sent.
            if(fontIdsToBeActivatedUsingFontIo.Any())
            {
                logger.LogWarning("Found fonts not activated via registry count: {Count} Ids = {Ids}", fontIdsToBeActivatedUsingFontIo.Count, string.Join(", ", fontIdsToBeActivatedUsingFontIo));
                await ActivateDeactivateFontsUsingFontIo(fontIdsToBeActivatedUsingFontIo, fontIoIpcClientActorRef, true);
            }

            if (fontIdsToBeActivatedUsingStream.Any())
            {
                await ActivateDeactivateFontsUsingStream(fontIdsToBeActivatedUsingStream, activationDeactivationActorRef, true);
            }
        }

        /// <summary>
        /// The registry test is the reverse of activation. A matching entry sends the font to the
        /// stream route, and a missing or different entry sends it to font IO, which also gets the
        /// warning log.
        /// </summary>
        public override async Task DeactivateFonts(IList<(string fontId, string fontPath)> fontIdAndPaths, IActorRef activationDeactivationActorRef, IActorRef fontIoIpcClientActorRef)
        {
            if (!fontIdAndPaths.Any())
            {
                return;
            }

            logger.LogInformation("Deactivating Fonts Count: {Count} Ids: {Ids}", fontIdAndPaths.Count, string.Join(", ", fontIdAndPaths));

            var registyKeys = fontIdAndPaths.Select(x => this.fontRegistryHelper.GetRegistryKeyNameById(x.fontId));

            var fontRegistryKeyPath = this.fontRegistryHelper.GetRegistryKeyPathToBeModified();

            var registryKeyValues = registryService.GetKeyValue(fontRegistryKeyPath, registyKeys);

            var fontIdsToBeDeactivatedUsingFontIo = new List<(string fontId, string fontPath)>();
            var fontIdsToBeDeactivatedUsingStream = new List<(string fontId, string fontPath)>();

            foreach (var tuple in fontIdAndPaths)
            {
                var fontId = tuple.fontId;
                var registryKey = this.fontRegistryHelper.GetRegistryKeyNameById(fontId);

                var registryValue = (string?)null;
                var doesValueExists = registryKeyValues.TryGetValue(registryKey, out registryValue);

                // Uses the same key lookup and case-insensitive path comparison as activation.
                // Only the target list for each outcome is swapped.
                if (doesValueExists && string.Equals(registryValue, tuple.fontPath, StringComparison.OrdinalIgnoreCase))
                {
                    fontIdsToBeDeactivatedUsingStream.Add(tuple);
                }
                else
                {
                    fontIdsToBeDeactivatedUsingFontIo.Add(tuple);
                }
            }

            if (fontIdsToBeDeactivatedUsingFontIo.Any())
            {
                logger.LogWarning("Found fonts not deactivated via registry count: {Count} Ids = {Ids}", fontIdsToBeDeactivatedUsingFontIo.Count, string.Join(", ", fontIdsToBeDeactivatedUsingFontIo));
                await ActivateDeactivateFontsUsingFontIo(fontIdsToBeDeactivatedUsingFontIo , fontIoIpcClientActorRef, activate: false);
            }

            // Runs after the font IO await, so a failed font IO call also skips this stream batch.
            if (fontIdsToBeDeactivatedUsingStream.Any())
            {
                await ActivateDeactivateFontsUsingStream(fontIdsToBeDeactivatedUsingStream, activationDeactivationActorRef, false);
            }
        }
    }
}
