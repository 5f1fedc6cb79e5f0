/*
 * Request carrying FontActivationRecord entries, the VerifiedAt time, and optional
 * InstalledFontsMetaData records to upsert into UnifiedDb.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class UpsertInstalledFontsMessage(
    IList<FontActivationRecord> activationRecords,
    DateTime verifiedAt,
    IActorRef? replyTo = null,
    bool deleteOlderLocalAssets = true,
    IList<InstalledFontsMetaData>? metaDataRecords = null)
    : IDbRequestMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public IActorRef? ReplyTo { get; } = replyTo;
    public IList<FontActivationRecord> ActivationRecords { get; } = activationRecords;
    public DateTime VerifiedAt { get; } = verifiedAt;
    /// <summary>
    /// A null metaDataRecords becomes an empty collection, so MetaDataRecords can be iterated
    /// without a null check.
    /// </summary>
    public IList<InstalledFontsMetaData> MetaDataRecords { get; } = metaDataRecords ?? [];
    /// <summary>
    /// Defaults to true, so a caller must pass false explicitly to turn it off.
    /// </summary>
    public bool DeleteOlderLocalAssets { get; } = deleteOlderLocalAssets;
}
