/*
 * Brings the number of activated font faces down to a budget derived from the current performance
 * evaluation. DeactivateUnusedFontsAsync counts activated faces through the CRUD database actor
 * and evaluates them. It then computes a target maximum for the requested mode and the configured
 * hard-limit fraction. Next it asks the database for at most the excess number of candidate
 * records, passing the document fonts' PsNames, and sends one DeactivateFonts message to the font
 * sync supervisor. Each database and sync reply carries an Exception field that is rethrown, so
 * all failures end in a single catch that returns an unsuccessful response instead of throwing.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontBudgetManagement.Contracts.Helpers;
using Quanero.FontBudgetManagement.Contracts.Interfaces;
using Quanero.FontBudgetManagement.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;

namespace Quanero.FontBudgetManagement.Core.Services;

public sealed class FontBudgetDeactivationService : IFontBudgetDeactivationService
{
    private readonly IFontPerformanceService _fontPerformanceService;
    private readonly IActorDependencyResolver _actorDependencyResolver;
    private readonly ILogger<FontBudgetDeactivationService> _logger;
    /// <summary>
    /// The IOptions value is read once here, so HardLimitFraction stays fixed for the lifetime of
    /// this service instance.
    /// </summary>
    private readonly DeactivateUnusedFontsOptions _options;

    public FontBudgetDeactivationService(IFontPerformanceService fontPerformanceService,
        IActorDependencyResolver actorDependencyResolver,
        IOptions<DeactivateUnusedFontsOptions> options,
        ILogger<FontBudgetDeactivationService> logger)
    {
        _fontPerformanceService = fontPerformanceService;
        _actorDependencyResolver = actorDependencyResolver;
        _logger = logger;
        _options = options.Value;
    }

    public async Task<DeactivateUnusedFontsResponse> DeactivateUnusedFontsAsync(DeactivateUnusedFontsRequest request, CancellationToken cancellationToken = default)
    {
        try
        {
            var crudDbActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDb);
            var fontSyncSupervisor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontSyncSupervisor);
            // A failed count throws, so the catch below reports the call as unsuccessful.
            var activatedFontFacesCount = await GetActivatedFontsCountAsync(cancellationToken);

            var performanceResponse = _fontPerformanceService.Evaluate(activatedFontFacesCount);
            var targetMaxFaces = UnusedFontsBudgetHelper.ComputeTargetMaxFaces(performanceResponse, _options.HardLimitFraction, request.Mode);
            _logger.LogInformation("Font Budget Deactivation Service: TargetMaxFaces: {TargetMaxFaces}, ActivatedFonts: {ActivatedFonts}", targetMaxFaces, activatedFontFacesCount);

            // If activated faces are within the target, for example a target of 800 with 750
            // activated, nothing is queried or sent and success is reported with zero; equality
            // also counts as within.
            if (targetMaxFaces >= activatedFontFacesCount)
                return CreateResponse(true, 0);

            // The excess becomes the candidate limit: 1000 activated against a target of 800 gives
            // 200.
            var fontsToDeactivate = activatedFontFacesCount - targetMaxFaces;
            var protectedPsNames = await GetProtectedPsNamesAsync(crudDbActor, cancellationToken);
            // The candidate list can hold fewer records than the limit, and the rest of the method
            // works only with what came back.
            var candidates = await GetCandidatesAsync(crudDbActor, protectedPsNames, fontsToDeactivate, cancellationToken);

            _logger.LogInformation("Font Budget Deactivation Service: FontsToDeactivate: {FontsToDeactivate}, ProtectedDocumentFonts: {ProtectedCount}, Candidates: {CandidatesCount}",
                fontsToDeactivate, protectedPsNames.Count, candidates.Count);

            // Each record becomes a DeactivateFont marked as coming from this service, and its
            // activation context is replaced with one carrying the reason PerformanceBudget.
            var deactivateFonts = candidates.Select(r => new DeactivateFont
            {
                FontMd5 = r.FontMd5,
                Source = RequestSource.FontBudgetDeactivationService,
                FontSource = r.Source,
                ActivationId = r.ActivationId,
                ActivationContextUpdateMode = ActivationContextUpdateMode.Replace,
                ActivationContext = ActivationContextHelper.CreateWithReason("PerformanceBudget")
            }).ToList();

            // With no candidates, the sync supervisor is never contacted and the result is success
            // with zero.
            if (deactivateFonts.Count == 0) 
                return CreateResponse(true, 0);

            // A timeout or cancellation of this Ask surfaces as an exception and is handled by the
            // catch below.
            var response = await fontSyncSupervisor.Ask<FontActivationDeactivationResponse>(new DeactivateFonts(deactivateFonts), cancellationToken);
            if (response.Exception != null)
                throw response.Exception;

            // DeactivatedRecordsCount is the number of fonts sent in the request, paired with
            // whatever Success flag the supervisor returned.
            return CreateResponse(response.Success, deactivateFonts.Count);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error while deactivating fonts to improve font performance");
            // The exception is kept on the response so callers such as the actor can report why
            // the run failed.
            return CreateResponse(false, 0, exception);
        }
    }

    /// <summary>
    /// Throws both on an error reply and on an exception, so callers can tell a failure from
    /// having no activated fonts.
    /// </summary>
    public async Task<int> GetActivatedFontsCountAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            var crudDbActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDb);
            var response = await crudDbActor.Ask<GetActivatedFontsCountResponse>(new GetActivatedFontsCountMessage(), cancellationToken);
            if (response.Exception != null) throw response.Exception;

            return response.Count;
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error getting activated fonts count");
            // A bare throw keeps the original stack. When DeactivateUnusedFontsAsync is the
            // caller, it logs the same failure again in its own catch.
            throw;
        }
    }
    
    #region Private Methods

    /// <summary>
    /// The names are copied into a HashSet, so duplicate PsNames from the database collapse to one
    /// entry before they are sent back as the protected set.
    /// </summary>
    private static async Task<HashSet<string>> GetProtectedPsNamesAsync(IActorRef crudDbActor, CancellationToken cancellationToken)
    {
        var response = await crudDbActor.Ask<GetDistinctDocumentFontsPsNamesResponse>(new GetDistinctDocumentFontsPsNamesMessage(), cancellationToken);
        if (response.Exception != null) throw response.Exception;

        var names = new HashSet<string>();
        foreach (var name in response.PsNames) 
            names.Add(name);

        return names;
    }

    private static async Task<List<FontActivationRecord>> GetCandidatesAsync(IActorRef crudDbActor, HashSet<string> protectedPsNames, int limit, CancellationToken cancellationToken)
    {
        var response = await crudDbActor.Ask<GetCandidateRecordsForDeactivationResponse>(new GetCandidateRecordsForDeactivationMessage(protectedPsNames, limit), cancellationToken);
        if (response.Exception != null) throw response.Exception;

        return response.Records.ToList();
    }

    private static DeactivateUnusedFontsResponse CreateResponse(bool success, int deactivatedRecords, Exception? exception = null)
    {
        return new DeactivateUnusedFontsResponse()
        {
            Success = success,
            DeactivatedRecordsCount = deactivatedRecords,
            Exception = exception
        };
    }
    
    #endregion
}
