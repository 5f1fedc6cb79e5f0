/*
 * The actor answers an EnrichConflictingFontsMetaData request by gathering display metadata for
 * the conflict records and replying to the sender with one record per ActivationId. It first asks
 * the crud db actor for installed-font snapshot metadata keyed by activation id. Then, for
 * remote-source records only, it asks the font metadata actor by MD5 and overwrites the entry for
 * that activation. Each record is rebuilt from the combined metadata, or returned as is when none
 * was found. Both lookups are awaited one after the other inside a single ReceiveAsync handler.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;

namespace Quanero.Sync.Actors;

/// <summary>
/// Actor dedicated to enriching conflicting font records with metadata.
/// For all records: fetch installed font snapshot metadata by ActivationId.
/// For REMOTE records: fetch font storage metadata by MD5, which takes precedence.
/// Does NOT mutate in-memory state—returns enriched results to caller.
/// </summary>
public class ConflictingFontsMetaDataEnrichmentActor : ReceiveActor
{
    private readonly IActorRef _fetchFontMetadataActor;
    private readonly IActorRef _crudDbActorRef;
    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context, (Akka.Event.ILogMessageFormatter?)null);

    /// <summary>
    /// Initializes a new instance of the <see cref="ConflictingFontsMetaDataEnrichmentActor"/> class.
    /// </summary>
    /// <param name="actorDependencyResolver">Resolver used to acquire required service actors.</param>
    public ConflictingFontsMetaDataEnrichmentActor(IActorDependencyResolver actorDependencyResolver)
    {
        _crudDbActorRef = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);
        _fetchFontMetadataActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FetchFontMetadataActor);
        ReceiveAsync<EnrichConflictingFontsMetaData>(HandleEnrichMetadata);
    }

    private async Task HandleEnrichMetadata(EnrichConflictingFontsMetaData message)
    {
        // Remote records are chosen by Source; only these get the second lookup against font
        // storage.
        var remoteRecords = message.Records.Where(r => r.Source == FontSource.Remote).ToList();

        _logger.Info(
            "[ENRICH-METADATA] Total records: {0}, Remote records: {1}",
            message.Records.Count,
            remoteRecords.Count);

        // The dictionary is keyed by ActivationId, and later writes replace earlier ones, which is
        // how storage metadata takes precedence over snapshot metadata.
        var combinedMetadata = new Dictionary<string, MetadataInfo>();

        // All records: enrich with local installed-font snapshot metadata.
        if (message.Records.Count > 0)
        {
            // Distinct keeps a repeated activation id from being requested twice.
            var localActivationIds = message.Records
                .Select(r => r.ActivationId)
                .Distinct()
                .ToArray();

            var localSnapshotResponse = await _crudDbActorRef.Ask<GetInstalledFontsMetaDataByActivationIdsResponse>(
                new GetInstalledFontsMetaDataByActivationIdsMessage(localActivationIds));

            foreach (var snapshotEntry in localSnapshotResponse.MetaData)
            {
                var snapshot = snapshotEntry.Value;
                // A null snapshot is skipped, so that record keeps its own values unless remote
                // metadata fills the entry later.
                if (snapshot is null)
                {
                    continue;
                }

                // Snapshots supply no style id, so StyleId is left empty here and EnrichRecord
                // passes it through CoalesceWith with the record's own StyleId.
                combinedMetadata[snapshotEntry.Key] = new MetadataInfo(
                    FontName: snapshot.FontName,
                    StyleId: string.Empty,
                    Format: snapshot.Format,
                    Version: snapshot.Version);
            }
        }

        // Remote records: enrich with metadata from font storage, overriding snapshot metadata.
        if (remoteRecords.Count > 0)
        {
            var remoteMd5Fives = remoteRecords
                .Select(r => r.FontMd5)
                .Distinct()
                .ToArray();

            var remoteMetadataResponse = await _fetchFontMetadataActor.Ask<FetchFontMetaDataByMdFivesResponse>(
                new FetchFontMetaDataByMdFives(remoteMd5Fives, "ConflictingFonts"));

            // The loop runs over records, not the distinct MD5 list, so two activations sharing
            // one MD5 both get that storage entry. An MD5 absent from the response leaves any
            // snapshot entry for that activation in place.
            foreach (var record in remoteRecords)
            {
                if (remoteMetadataResponse.FontMetaDataByMd5Five.TryGetValue(record.FontMd5, out var remoteMetadata))
                {
                    combinedMetadata[record.ActivationId] = new MetadataInfo(
                        FontName: remoteMetadata.FontName,
                        StyleId: remoteMetadata.StyleId,
                        Format: remoteMetadata.FontFormat,
                        Version: remoteMetadata.Version);
                }
            }
        }

        _logger.Info("[ENRICH-METADATA] Total combined metadata entries: {0}", combinedMetadata.Count);

        // Enrich records with available metadata
        var enrichedRecords = message.Records
            .GroupBy(r => r.ActivationId)
            .ToDictionary(
                g => g.Key,
                g => EnrichRecord(g.Last(), combinedMetadata));

        // The reply is keyed by ActivationId, and GroupBy keeps the last record of each group. For
        // example, two records with id A and different paths yield one entry built from the second
        // record.
        Sender.Tell(new EnrichConflictingFontsMetaDataResponse(enrichedRecords));
    }

    private static ActiveFontConflictRecord EnrichRecord(
        ActiveFontConflictRecord record,
        IDictionary<string, MetadataInfo> combinedMetadata)
    {
        // A record without metadata is returned as the same instance, unchanged.
        if (!combinedMetadata.TryGetValue(record.ActivationId, out var metadata))
        {
            return record;
        }

        // Only name, style, format and version are replaced; id, MD5, path, source, provider, lock
        // reason and last activity come from the original record.
        return new ActiveFontConflictRecord(
            activationId: record.ActivationId,
            fontName: metadata.FontName,
            styleId: metadata.StyleId.CoalesceWith(record.StyleId),
            fontMd5: record.FontMd5,
            fontPath: record.FontPath,
            format: metadata.Format,
            version: metadata.Version,
            source: record.Source,
            provider: record.Provider,
            lockReason: record.LockReason,
            lastActivityTime: record.LastActivityTime);
    }

    /// <summary>
    /// Both lookups are mapped to this one shape so that either can fill the same dictionary.
    /// </summary>
    private sealed record MetadataInfo(
        string FontName,
        string StyleId,
        string Format,
        string Version);
}
