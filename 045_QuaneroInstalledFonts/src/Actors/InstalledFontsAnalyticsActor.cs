/*
 * Receives installed-asset scan messages and reads the Local, System, Adobe and Cloud counts from
 * the per-provider dictionary. It then sends one event, carrying the total and a formatted
 * per-provider string, to the analytics actor that was resolved in the constructor. If building or
 * sending fails, a warning is logged and the message is dropped.
 */
using System.Collections.Generic;
using Akka.Actor;
using Akka.Event;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Models;
using Quanero.Database.Contracts.Enums;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.InstalledFonts.Actors;

/// <summary>
/// Routes installed asset scan analytics events to the analytics actor.
/// </summary>
public class InstalledFontsAnalyticsActor : ReceiveActor
{
    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly IActorRef _analyticsActor;

    public InstalledFontsAnalyticsActor(IActorDependencyResolver actorDependencyResolver)
    {
        _analyticsActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AnalyticsActor);
        Receive<TrackInstalledAssetScanAnalytics>(Handle);
    }

    /// <summary>
    /// Turns an asset-scan analytics message into a single event carrying the total and per-provider counts.
    /// </summary>
    private void Handle(TrackInstalledAssetScanAnalytics message)
    {
        try
        {
            var countsByProvider = message.CountsByProvider;
            // GetValueOrDefault yields 0 for a provider missing from the dictionary. For example,
            // counts {Local:3, Cloud:2} produce "local:3 | system:0 | adobe:0 | remote:2", with
            // Cloud reported under the "remote" label.
            var localProviderCount = countsByProvider.GetValueOrDefault(FontProvider.Local);
            var systemProviderCount = countsByProvider.GetValueOrDefault(FontProvider.System);
            var adobeProviderCount = countsByProvider.GetValueOrDefault(FontProvider.Adobe);
            var remoteProviderCount = countsByProvider.GetValueOrDefault(FontProvider.Cloud);

            _analyticsActor.Tell(new TrackEventMessage(new AdobeAnalyticsEvent
            {
               EventName = AdobeAnalyticsEventName.InstalledAssetScan.ToEventName(),
               EventNameEnum = AdobeAnalyticsEventName.InstalledAssetScan,
               AssetManagedDetails = new AssetManagedDetails
               {
                   TotalInstalledAssetCount = message.TotalCount,
                   AssetSourceBifercation = $"local:{localProviderCount} | system:{systemProviderCount} | adobe:{adobeProviderCount} | remote:{remoteProviderCount}"
               }
            }));
        }
        catch (System.Exception ex)
        {
            // The exception is logged and not rethrown, so it never leaves the handler and the
            // next scan message is processed normally.
            _logger.Warning(ex, "Skipping InstalledAssetScan analytics due to processing failure.");
        }
    }
}
