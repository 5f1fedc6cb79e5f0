/*
 * Answers similar-font requests by querying a GraphQL client for fonts matching an MD5, replying
 * to the sender, and then persisting the returned variations. Each FetchSimilarFontsRequest is
 * handled asynchronously: one query is made, the variations are optionally filtered by the
 * caller's sender id, and they are converted into reply items. The reply is sent first, and the
 * same variations are then mapped to FontMetaData and sent to the CRUD database actor as a bulk
 * update. Any failure before the reply produces a reply carrying the error message instead of
 * fonts.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQlClient.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.FontStorage.Contracts.Mappers;
using Quanero.Shareable.Core.Extensions;
using Quanero.GraphQLClient.Contracts.Inputs;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

namespace Quanero.ZeroMqRequestHandlers.Actors;

public class SimilarFontsFetcherActor : ReceiveActor
{
    /// <summary>
    /// Page size of the one query made per request; only the page starting at skip 0 is requested,
    /// so at most 30 variations are handled.
    /// </summary>
    private const int PageLimit = 30;

    private readonly IGqlClient _gqlClient;
    private readonly ILoggingAdapter _logger;
    private readonly IActorRef _crudDbActorRef;

    public SimilarFontsFetcherActor(IActorDependencyResolver actorDependencyResolver, IGqlClient gqlClient)
    {
        _crudDbActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDatabaseActor);
        _gqlClient = gqlClient;
        _logger = Context.GetLogger();

        ReceiveAsync<FetchSimilarFontsRequest>(HandleFetchRequestAsync);
    }

    private async Task HandleFetchRequestAsync(FetchSimilarFontsRequest request)
    {
        try
        {
            // The token passed to the GraphQL call is cancelled once the request's Timeout has
            // elapsed.
            using var cts = new CancellationTokenSource(request.Timeout);
            // Decides whether variations lacking typography names are dropped, both from the reply
            // and from the database save.
            var requiresFiltering = IsInDesignOrInCopy(request.SenderId);
            var allSimilarFonts = new List<SimilarFontItem>();
            var variationsToSave = new List<Variation>();
            var skip = 0;

            SimilarFontsResponse response;

            response = await _gqlClient.GetSimilarFontsAsync(new SimilarFontsInput
            {
                Md5 = request.Md5,
                Skip = skip,
                Limit = PageLimit
            }, cts.Token);

            // The same filtered sequence feeds both the save list and the reply items, so both
            // hold the same variations.
            IEnumerable<Variation> matchingVariations = requiresFiltering
                ? response.Variations.Where(HasTypographyFields)
                : response.Variations;
            variationsToSave.AddRange(matchingVariations);

            // Null fields become empty strings and null Accesses becomes an empty collection, so
            // reply items carry no nulls.
            var items = matchingVariations
                .Select(v => new SimilarFontItem
                {
                    Id = v.Id ?? string.Empty,
                    StyleId = v.StyleId ?? string.Empty,
                    Md5 = v.Md5 ?? string.Empty,
                    FileName = v.Name ?? string.Empty,
                    PsName = v.PsName ?? string.Empty,
                    Version = v.Version ?? string.Empty,
                    Format = v.Format ?? string.Empty,
                    FontName = v.FontName ?? string.Empty,
                    FamilyName = v.FamilyName ?? string.Empty,
                    TypographyFamilyName = v.TypographyFamilyName ?? string.Empty,
                    TypographicSubFamilyName = v.TypographicSubFamilyName ?? string.Empty,
                    Accesses = v.Accesses ?? []
                })
                .ToList();

            allSimilarFonts.AddRange(items);

            var result = new SimilarFontsResultItem
            {
                InputMd5 = request.Md5,
                SimilarFonts = allSimilarFonts
            };

            // The reply goes out before the save, and the save's own catch logs its errors, so
            // they do not lead to a second, error reply.
            Sender.Tell(new FetchSimilarFontsResponse(request.CorrelationId, result));
            SaveVariationsToDatabase(variationsToSave);
        }
        catch (Exception ex)
        {
            // Any exception, such as one raised by a null SenderId in IsInDesignOrInCopy or by the
            // GraphQL call, is answered with an error result that keeps the correlation id but
            // lists no fonts.
            _logger.Warning(ex, "GraphQL query failed for MD5 {0}", request.Md5);
            var result = new SimilarFontsResultItem
            {
                InputMd5 = request.Md5,
                Error = ex.Message
            };
            Sender.Tell(new FetchSimilarFontsResponse(request.CorrelationId, result));
        }
    }

    private static bool IsInDesignOrInCopy(string senderId)
    {
        // Case-insensitive substring test: for example, "MyInCopyHost" lowercases to
        // "myincopyhost", which contains "incopy", so the result is true.
        var lk = senderId.ToLowerInvariant();
        return lk.Contains("indesign") || lk.Contains("incopy");
    }

    private static bool HasTypographyFields(Variation variation)
    {
        // Both names must be present; a whitespace-only value counts as missing.
        return !string.IsNullOrWhiteSpace(variation.TypographyFamilyName)
               && !string.IsNullOrWhiteSpace(variation.TypographicSubFamilyName);
    }

    private void SaveVariationsToDatabase(List<Variation> variations)
    {
        // An empty list sends no database message at all.
        if (variations.Count == 0)
        {
            _logger.Debug("[SIMILAR-FONTS] No variations to save to database");
            return;
        }

        try
        {
            _logger.Info("[SIMILAR-FONTS] Mapping {0} variations for database save", variations.Count);
            // The mapped count can differ from the input count, which is why it is checked and
            // logged separately.
            var fontMetaDataList = VariationToFontMetaDataMapper.MapVariationsToFontMetaDataCollection(variations).ToList();

            if (fontMetaDataList.Count > 0)
            {
                var upsertMessage = new BulkUpdateEntityMessage<FontMetaData>
                {
                    DbId = DbId.UnifiedDb,
                    Entities = fontMetaDataList.ToArray()
                };

                _logger.Info("[SIMILAR-FONTS] Saving {0} FontMetaData records to database", fontMetaDataList.Count);
                // Tell is fire-and-forget, so no confirmation of the upsert is awaited here.
                _crudDbActorRef.Tell(upsertMessage);
            }
            else
            {
                _logger.Warning("[SIMILAR-FONTS] Mapping resulted in 0 valid FontMetaData records");
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "[SIMILAR-FONTS] Failed to save variations to database");
        }
    }
}
