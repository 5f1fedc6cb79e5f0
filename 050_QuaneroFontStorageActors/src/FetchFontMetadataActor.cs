/*
 * Answers font metadata lookups keyed either by Md5s or by PsNames. Both handlers follow the same
 * path: set a cancellation budget, ask the CrudDb actor for stored variations, pass the requested
 * keys and those variations to the reconciliation service, then reply to the sender. The reply
 * carries the reconciled metadata, an empty result, or the database exception. Nothing is kept
 * between messages except the two dependencies set in the constructor.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontStorage.Actors;

public class FetchFontMetadataActor : ReceiveActor
{
    private readonly ILoggingAdapter _logger = Context.GetLogger();
    /// <summary>
    /// Resolved once from the registry and used for the direct query; it is also handed to the
    /// reconciliation service on every call.
    /// </summary>
    private readonly IActorRef _crudDbActorRef;
    private readonly IFontMetadataReconciliationService _reconciliationService;

    public FetchFontMetadataActor(
        IActorDependencyResolver actorDependencyResolver,
        IFontMetadataReconciliationService reconciliationService)
    {
        _crudDbActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDb);
        _reconciliationService = reconciliationService;

        ReceiveAsync<FetchFontMetaDataByMdFives>(HandleFetchFontMetaDataByMdFives);
        ReceiveAsync<FetchFontMetaDataByPsNames>(HandleFetchFontMetaDataByPsNames);
    }

    private async Task HandleFetchFontMetaDataByMdFives(FetchFontMetaDataByMdFives message)
    {
        // The token source bounds the whole request, both the Ask and the reconciliation, to
        // DefaultRequestBudget, independent of the Ask timeout. It is disposed when the handler
        // returns.
        using var requestCts = new CancellationTokenSource();
        requestCts.CancelAfter(FontStorageConstants.DefaultRequestBudget);
        var cancellationToken = requestCts.Token;

        // If no reply arrives within DefaultAskTimeout, or the token is cancelled first, the Ask
        // throws. Nothing here catches that, so the exception leaves the handler and no reply is
        // sent from it.
        var dbByMdFivesResponse = await _crudDbActorRef
            .Ask<GetAllFontMetaDataByMd5sResponse>(new GetAllFontMetaDataByMd5sMessage(message.Md5s),
                FontStorageConstants.DefaultAskTimeout, cancellationToken);

        // Database errors come back inside the response rather than as a thrown exception. The
        // caller receives an empty array plus the exception, so it can tell a failure apart from a
        // lookup that found nothing.
        if (dbByMdFivesResponse.Exception != null)
        {
            _logger.Error(dbByMdFivesResponse.Exception, "[METADATA-BY-MD5] DB query failed");
            Sender.Tell(new FetchFontMetaDataByMdFivesResponse([], dbByMdFivesResponse.Exception));
            return;
        }

        var reconciliation = await _reconciliationService.ReconcileByMdFivesAsync(
            message.Md5s, dbByMdFivesResponse.AllVariations, _crudDbActorRef, cancellationToken);

        // An empty reply with a null exception tells the caller the lookup succeeded but there is
        // nothing to return.
        if (reconciliation.ShouldReturnEmpty)
        {
            Sender.Tell(new FetchFontMetaDataByMdFivesResponse([], null));
            return;
        }

        // ToArray copies the reconciled sequence into the response.
        Sender.Tell(new FetchFontMetaDataByMdFivesResponse(reconciliation.FontMetaData.ToArray(), null));
    }

    private async Task HandleFetchFontMetaDataByPsNames(FetchFontMetaDataByPsNames message)
    {
        using var requestCts = new CancellationTokenSource();
        requestCts.CancelAfter(FontStorageConstants.DefaultRequestBudget);
        var cancellationToken = requestCts.Token;

        var dbByPsNameResponse = await _crudDbActorRef
            .Ask<GetFontMetaDataByPsNameResponse>(new GetFontMetaDataByFontPsNamesMessage(message.PsNames),
                FontStorageConstants.DefaultAskTimeout, cancellationToken);

        if (dbByPsNameResponse.Exception != null)
        {
            _logger.Error(dbByPsNameResponse.Exception, "[METADATA-BY-PSNAME] DB query failed");
            // Unlike the Md5 path, this failure reply uses the constructor that takes only the
            // exception.
            Sender.Tell(new FetchFontMetaDataByPsNamesResponse(dbByPsNameResponse.Exception));
            return;
        }

        var reconciliation = await _reconciliationService.ReconcileByPsNamesAsync(
            message.PsNames, dbByPsNameResponse.AllVariations, _crudDbActorRef, cancellationToken);

        if (reconciliation.ShouldReturnEmpty)
        {
            // A new empty dictionary with a null exception marks a successful lookup with no
            // results.
            Sender.Tell(new FetchFontMetaDataByPsNamesResponse(
                new Dictionary<string, List<FontMetaData>>(), null));
            return;
        }

        // The reconciled pairs are copied into a new dictionary keyed by PsName before sending.
        Sender.Tell(new FetchFontMetaDataByPsNamesResponse(
            reconciliation.FontMetaDataByPsName.ToDictionary(kvp => kvp.Key, kvp => kvp.Value), null));
    }
}
