/*
 * Turns a batch of processing font records into AssetsModified analytics events and sends them to
 * the analytics actor in one TrackEventMessage. Records are grouped by registration action. Each
 * group yields one event with summary details and a per-font detail list. Any failure while
 * building is logged and the whole batch is dropped; no reply is sent.
 */
using System.Linq;
using Akka.Actor;
using Akka.Event;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Models;
using Quanero.Database.Contracts.Enums;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Actors;

public class SyncAssetModifiedAnalyticsHelper : ReceiveActor
{
    private readonly IActorRef _analyticsActor;
    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);

    public SyncAssetModifiedAnalyticsHelper(IActorDependencyResolver actorDependencyResolver)
    {
        _analyticsActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AdobeAnalytics);

        Receive<TrackAssetsModifiedFromProcessingFontsMessage>(HandleSyncAssetModifiedAnalytics);
    }

    private void HandleSyncAssetModifiedAnalytics(TrackAssetsModifiedFromProcessingFontsMessage message)
    {
        try
        {
            // The trigger comes from the message's AllowInstallFonts flag and is shared by every
            // event in the batch.
            var assetModTrigger = message.AllowInstallFonts ? "OsActivation" : "CopyToFolder";

            var byAction = message.Records
                .GroupBy(r => r.Action)
                .ToDictionary(g => g.Key, g => g.ToList());

            var events = new List<AdobeAnalyticsEvent>(byAction.Count);
            foreach (var (action, group) in byAction)
            {
                // The action's name doubles as the delivery mode in the summary details.
                var actionName = action.ToString(); // "Activate" | "Deactivate"
                var assetManagedDetails = BuildAssetManagedDetails(group, assetModTrigger, actionName);
                var fontDetails = group.Select(ToManagedFontInfo).ToList();

                events.Add(new AdobeAnalyticsEvent
                {
                    EventName = AdobeAnalyticsEventName.AssetsModified.ToEventName(),
                    EventNameEnum = AdobeAnalyticsEventName.AssetsModified,
                    AssetManagedDetails = assetManagedDetails,
                    FontDetails = fontDetails
                });
            }

            // Every event goes in a single message; an empty record list still sends a message
            // with no events.
            _analyticsActor.Tell(new TrackEventMessage(events));
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "Skipping AssetsModified analytics due to processing failure.");
        }
    }

    private static AssetManagedDetails BuildAssetManagedDetails(
        IReadOnlyList<ProcessingFontRecord> eligible,
        string assetModTrigger,
        string deliveryMode)
    {
        // A single record from any of these three user request sources marks the whole group as
        // user-initiated; otherwise it is "System".
        var hasUser = eligible.Any(r =>
            r.RawSource.RequestSource is RequestSource.UserActivateOrSync or
                RequestSource.UserDeactivateAll or
                RequestSource.UserUploadFontFile);

        var assetModInitiator = hasUser ? "User" : "System";

        // One remote record is enough to label the group's source "Remote".
        var hasRemote = eligible.Any(r => r.Source == FontSource.Remote);
        var assetSource = hasRemote ? "Remote" : "Local";

        // Groups from the handler share one action, so one of these counts equals the group size
        // and the other is zero. The total then equals the group size.
        var activated = eligible.Count(r => r.Action == FontRegistrationAction.Activate);
        var deactivated = eligible.Count(r => r.Action == FontRegistrationAction.Deactivate);

        return new AssetManagedDetails
        {
            AssetModInitiator = assetModInitiator,
            AssetSource = assetSource,
            AssetModTrigger = assetModTrigger,
            AssetType = "Style",
            TotalInstalledAssetCount = activated + deactivated,
            ActivatedFontCount = activated,
            DeactivatedFontCount = deactivated,
            DeliveryMode = deliveryMode
        };
    }

    private static ManagedFontInfo ToManagedFontInfo(ProcessingFontRecord record)
    {
        // The extension is taken from the file path, for example "C:/f/x.otf" becomes "OTF". It is
        // used only when MetaData has no FontFormat.
        var ext = Path.GetExtension(record.FontPath).TrimStart('.').ToUpperInvariant();
        // Remote records take family data from MetaData, and local ones from OsMetaData, whose
        // Manufacturer serves as the foundry.
        var familyId = record.Source == FontSource.Remote ? record.MetaData?.FamilyId : record.OsMetaData?.FamilyId;
        var familyName = record.Source == FontSource.Remote
            ? record.MetaData?.FamilyName
            : record.OsMetaData?.FamilyName;
        var foundry = record.Source == FontSource.Remote
            ? record.MetaData?.Foundry
            : record.OsMetaData?.Manufacturer;
        var fileFormat = record.MetaData?.FontFormat ?? ext;

        // StyleId always comes from MetaData, whatever the font source, so local fonts without
        // MetaData report none.
        return new ManagedFontInfo()
        {
            FontActionLocation = $"fontRegistration: {record.RawSource.RequestSource}",
            FontMd5 = record.FontMd5,
            FamilyID = familyId,
            FontFamily = familyName,
            FontStyleID = record.MetaData?.StyleId,
            FontFileFormat = fileFormat,
            FontFoundary = foundry,
            FontSource = record.Source.ToString(),
            DeliverySource = record.AssetSource.ToString(),
            ActivationType = record.ActivationRecord?.ActivationType.ToString(),
            DeliveryStatus = record.Status.ToString()
        };
    }
}
