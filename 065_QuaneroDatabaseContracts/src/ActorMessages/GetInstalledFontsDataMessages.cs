/*
 * Defines request/response pairs for reading installed-font metadata from the unified database.
 * Each request fixes DbId to UnifiedDb, holds an optional ReplyTo and one set of lookup input: the
 * strings in FontMd5s, ActivationIds, PsNames or FamilyNames, or a PaginationInput with an
 * optional FontSource. Each response has a success constructor for the result shape and a failure
 * constructor that stores the exception beside an empty result, so callers check Exception before
 * trusting an empty collection. The result shapes differ: a string-keyed dictionary with one entry
 * per key, a string-keyed dictionary of lists, a flat list, or a page of items with a total count.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.ActorMessages;

/// <summary>
/// The matching response returns a string-keyed dictionary with one InstalledFontsMetaData per key.
/// GetAllInstalledFontsMetaDataByMd5sMessage takes the same kind of input but returns a flat list.
/// </summary>
public class GetInstalledFontsMetaDataByMdFivesMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IEnumerable<string> FontMd5s { get; }

    public GetInstalledFontsMetaDataByMdFivesMessage(
        IEnumerable<string> fontMd5s,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        FontMd5s = fontMd5s;
    }
}

public class GetInstalledFontsMetaDataByMdFivesResponse : IDbResponseMessage
{
    /// <summary>
    /// DbId is computed on each read rather than stored, so it is UnifiedDb whichever constructor
    /// ran.
    /// </summary>
    public DbId DbId => DbId.UnifiedDb;

    public Dictionary<string, InstalledFontsMetaData> MetaData { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// Exception is not assigned here and keeps its default of null, which marks success.
    /// </summary>
    public GetInstalledFontsMetaDataByMdFivesResponse(Dictionary<string, InstalledFontsMetaData> metaData)
    {
        MetaData = metaData;
    }

    /// <summary>
    /// Chains to the success constructor with a new empty dictionary and then sets Exception, so
    /// MetaData is non-null on failure too.
    /// </summary>
    public GetInstalledFontsMetaDataByMdFivesResponse(Exception exception)
        : this(new Dictionary<string, InstalledFontsMetaData>())
    {
        Exception = exception;
    }
}

public class GetAllInstalledFontsMetaDataByMd5sMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IEnumerable<string> FontMd5s { get; }

    public GetAllInstalledFontsMetaDataByMd5sMessage(
        IEnumerable<string> fontMd5s,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        FontMd5s = fontMd5s;
    }
}

/// <summary>
/// AllVariations is a flat list with no key per entry. Callers that need lookup by input string
/// must match the entries themselves.
/// </summary>
public class GetAllInstalledFontsMetaDataByMd5sResponse : IDbResponseMessage
{
    public IList<InstalledFontsMetaData> AllVariations { get; }
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;

    public GetAllInstalledFontsMetaDataByMd5sResponse(IList<InstalledFontsMetaData> allVariations)
    {
        AllVariations = allVariations;
    }

    /// <summary>
    /// Does not chain to the other constructor, so it sets AllVariations to a new empty list
    /// directly to keep it non-null.
    /// </summary>
    public GetAllInstalledFontsMetaDataByMd5sResponse(Exception exception)
    {
        AllVariations = new List<InstalledFontsMetaData>();
        Exception = exception;
    }
}

public class GetInstalledFontsMetaDataByActivationIdsMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IEnumerable<string> ActivationIds { get; }

    public GetInstalledFontsMetaDataByActivationIdsMessage(
        IEnumerable<string> activationIds,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        ActivationIds = activationIds;
    }
}

/// <summary>
/// Same shape as the MdFives response: one InstalledFontsMetaData per string key, here with the
/// request's activation-id strings as input.
/// </summary>
public class GetInstalledFontsMetaDataByActivationIdsResponse : IDbResponseMessage
{
    public DbId DbId => DbId.UnifiedDb;

    public Dictionary<string, InstalledFontsMetaData> MetaData { get; }
    public Exception? Exception { get; }

    public GetInstalledFontsMetaDataByActivationIdsResponse(Dictionary<string, InstalledFontsMetaData> metaData)
    {
        MetaData = metaData;
    }

    public GetInstalledFontsMetaDataByActivationIdsResponse(Exception exception)
        : this(new Dictionary<string, InstalledFontsMetaData>())
    {
        Exception = exception;
    }
}

public class GetInstalledFontsMetaDataByPsNamesMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IEnumerable<string> PsNames { get; }

    public GetInstalledFontsMetaDataByPsNamesMessage(
        IEnumerable<string> psNames,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        PsNames = psNames;
    }
}

public class GetInstalledFontsMetaDataByPsNamesResponse : IDbResponseMessage
{
    public DbId DbId => DbId.UnifiedDb;

    /// <summary>
    /// Each key maps to a List, so one name can hold several metadata entries, and an empty list
    /// can appear under a key.
    /// </summary>
    public Dictionary<string, List<InstalledFontsMetaData>> MetaDataByPsName { get; }
    public Exception? Exception { get; }

    public GetInstalledFontsMetaDataByPsNamesResponse(Dictionary<string, List<InstalledFontsMetaData>> metaDataByPsName)
    {
        MetaDataByPsName = metaDataByPsName;
    }

    public GetInstalledFontsMetaDataByPsNamesResponse(Exception exception)
        : this(new Dictionary<string, List<InstalledFontsMetaData>>())
    {
        Exception = exception;
    }
}

public class GetInstalledFontsMetaDataByFamilyNamesMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IEnumerable<string> FamilyNames { get; }

    public GetInstalledFontsMetaDataByFamilyNamesMessage(
        IEnumerable<string> familyNames,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        FamilyNames = familyNames;
    }
}

public class GetInstalledFontsMetaDataByFamilyNamesResponse : IDbResponseMessage
{
    public DbId DbId => DbId.UnifiedDb;

    /// <summary>
    /// Each family-name key maps to a List, so several metadata entries can share one family.
    /// </summary>
    public Dictionary<string, List<InstalledFontsMetaData>> MetaDataByFamilyName { get; }
    public Exception? Exception { get; }

    public GetInstalledFontsMetaDataByFamilyNamesResponse(Dictionary<string, List<InstalledFontsMetaData>> metaDataByFamilyName)
    {
        MetaDataByFamilyName = metaDataByFamilyName;
    }

    public GetInstalledFontsMetaDataByFamilyNamesResponse(Exception exception)
        : this(new Dictionary<string, List<InstalledFontsMetaData>>())
    {
        Exception = exception;
    }
}

/// <summary>
/// Source is nullable and stored exactly as given next to the PaginationInput. The request carries
/// no other filter.
/// </summary>
public class GetPaginatedInstalledFontsMetaDataMessage : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public PaginationInput Pagination { get; }
    public FontSource? Source { get; }

    public GetPaginatedInstalledFontsMetaDataMessage(
        PaginationInput pagination,
        FontSource? source,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Pagination = pagination;
        Source = source;
    }
}

public class GetPaginatedInstalledFontsMetaDataResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public IList<InstalledFontsMetaData> Items { get; }
    /// <summary>
    /// TotalCount is set independently of Items, so it need not equal Items.Count when Items holds
    /// only one page.
    /// </summary>
    public int TotalCount { get; }
    public Exception? Exception { get; }

    public GetPaginatedInstalledFontsMetaDataResponse(
        IList<InstalledFontsMetaData> items,
        int totalCount)
    {
        DbId = DbId.UnifiedDb;
        Items = items;
        TotalCount = totalCount;
    }

    /// <summary>
    /// Chains with an empty list and a total of 0, so a failed page reads as zero items and zero
    /// total unless Exception is checked.
    /// </summary>
    public GetPaginatedInstalledFontsMetaDataResponse(Exception exception)
        : this(new List<InstalledFontsMetaData>(), 0)
    {
        Exception = exception;
    }
}
