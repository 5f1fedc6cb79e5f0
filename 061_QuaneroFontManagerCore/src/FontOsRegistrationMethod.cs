/*
 * Sends font activation, deactivation, enable and disable requests to the helper-service actor and
 * turns its replies into one result per request. Register and Deregister group requests by scope
 * and send one message per scope. Enable and Disable send a single message for all requests. Both
 * paths then match reply items to requests by font path in MapResponseResultsToOperationResults. A
 * failed reply, a thrown exception or a reply of the wrong type marks every request in that
 * message as failed, with state Deactivated and scope CurrentUser. DeregisterAll asks the actor to
 * remove fonts by pattern and returns the paths it could not remove.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.FontManager.Contracts.Configs;
using Quanero.FontManager.Contracts.Enums;
using Quanero.FontManager.Contracts.Interfaces;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;
using static Quanero.HelperServiceBridge.Contracts.ActorMessages.TransportMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontManager.Core;

public class FontOsRegistrationMethod(IActorDependencyResolver actorDependencyResolver) : IFontOsRegistrationMethod
{
    /// <summary>
    /// Success for each font means the reply reports it as Activated.
    /// </summary>
    public async Task<List<FontRegistrationResult>> Register(IEnumerable<OsFontOperationRequest> fontRequests)
    {
        return await ProcessFontOperation(
            fontRequests,
            FontRegistrationAction.Activate,
            (fontPaths, scope, requestId) => new ActivateRequestMessage([.. fontPaths], (int)scope, requestId),
            nameof(FontRegistrationErrorCode.FontRegistrationFailed),
            (fr, errorMessage, errorCode, currentState, currentScope) => new FontRegistrationResult
            {
                ActivationPath = fr.FontPath,
                ErrorCode = errorCode,
                ErrorMessage = errorMessage,
                RequestId = fr.RequestId,
                ActivationState = currentState,
                ActivationScope = currentScope
            });
    }

    /// <summary>
    /// Success for each font means the reply reports it as Deactivated, and a path missing from the
    /// reply also counts as deactivated.
    /// </summary>
    public async Task<List<FontOperationResult>> Deregister(IEnumerable<OsFontOperationRequest> fontPaths)
    {
        return await ProcessFontOperation(
            fontPaths,
            FontRegistrationAction.Deactivate,
            (r, scope,  requestId) => new DeactivateRequestMessage([.. r], (int)scope, requestId),
            nameof(FontRegistrationErrorCode.FontDeregistrationFailed),
            (fr, errorMessage, errorCode, currentState, currentScope) => new FontOperationResult
            {
                ErrorCode = errorCode,
                ErrorMessage = errorMessage,
                RequestId = fr.RequestId,
                ActivationScope = currentScope,
                ActivationState = currentState
            });
    }

    /// <summary>
    /// Enable is checked against the Activate action, so a font succeeds only if the reply shows it
    /// Activated.
    /// </summary>
    public async Task<List<FontRegistrationResult>> Enable(IEnumerable<FontOperationRequest> fontPaths)
    {
        return await ProcessEnableDisableOperation(
            fontPaths,
            FontRegistrationAction.Activate,
            (r, requestId) => new EnableRequestMessage([.. r], requestId),
            nameof(FontRegistrationErrorCode.FontEnableFailed),
            (fr, errorMessage, errorCode, currentState, currentScope) => new FontRegistrationResult()
            {
                ActivationPath = fr.FontPath,
                ErrorCode = errorCode,
                ErrorMessage = errorMessage,
                RequestId = fr.RequestId,
                ActivationState = currentState,
                ActivationScope = currentScope
            });
    }

    public async Task<List<FontOperationResult>> Disable(IEnumerable<FontOperationRequest> fontPaths)
    {
        return await ProcessEnableDisableOperation(
            fontPaths,
            FontRegistrationAction.Deactivate,
            (r,  requestId) => new DisableRequestMessage([.. r], requestId),
            nameof(FontRegistrationErrorCode.FontDisableFailed),
            (fr, errorMessage, errorCode, currentState, currentScope) => new FontOperationResult()
            {
                ErrorCode = errorCode,
                ErrorMessage = errorMessage,
                RequestId = fr.RequestId,
                ActivationScope = currentScope,
                ActivationState = currentState
            });
    }

    /// <summary>
    /// Mirrors the folder-based DeregisterAll: an exception signals total failure, and the list
    /// holds the paths whose removal the reply marks unsuccessful.
    /// </summary>
    public async Task<(Exception?, List<string>)> DeregisterAll(string fontPathPattern)
    {
        try
        {
            // If the actor replies with another message type, the cast throws and the catch below
            // returns it as (ex, []).
            var response = (UnregisterAllByPatternResponseMessage) await actorDependencyResolver
                   .GetRequiredActor(ActorRegistry.HelperService)
                   .Ask(new UnregisterAllByPatternRequestMessage(fontPathPattern));

            // A reply without data is treated the same as an unsuccessful one, using a fixed
            // message when the reply has none.
            if (!response.Success || response.ResponseData is null)
            {
                var errorMessage = response.ErrorMessage ?? "Helper Service Unidentified Issue";
                return (new InvalidOperationException(errorMessage), []);
            }

            // A null result list yields an empty path list, which means no failures are reported.
            var results = (response.ResponseData.Results ?? [])
                .Where(r => !r.Success)
                .Select(r => r.Path)
                .ToList();
            return (null, results);
        }
        catch (Exception ex)
        {
            return (ex, []);
        }
    }

    private async Task<List<TResult>> ProcessFontOperation<TRequest, TResult>(
        IEnumerable<TRequest> fontRequests,
        FontRegistrationAction action,
        Func<List<string>, FontRegistrationScope, string, ActivateDeactivateRequestMessage> createMessage,
        string errorCode,
        Func<TRequest, string, string, FontActivationState, FontRegistrationScope, TResult> createResult)
        where TRequest : OsFontOperationRequest
    {
        var results = new List<TResult>();

        // Each distinct Scope becomes its own actor message, e.g. three requests with scopes
        // CurrentUser, CurrentUser and AllUsers produce two messages.
        var groupedRequests = fontRequests.GroupBy(fr => fr.Scope);

        foreach (var group in groupedRequests)
        {
            // A fresh id is generated per message; the callers' RequestIds are not sent and only
            // reappear in the results built from each request.
            var requestId = Guid.NewGuid().ToString();
            var fontPaths = group.Select(fr => fr.FontPath).ToList();

            ActivateDeactivateResponseMessage? response = null;
            try
            {
                response = (ActivateDeactivateResponseMessage)await actorDependencyResolver
                    .GetRequiredActor(ActorRegistry.HelperService)
                    .Ask(createMessage(fontPaths, group.Key, requestId));

                // Throwing routes an unsuccessful reply into the same catch as transport errors,
                // so the whole group gets one failure result each.
                if (!response.Success)
                {
                    throw new InvalidOperationException(response.ErrorMessage);
                }

                    // Any exception raised while mapping, such as duplicate paths in the reply, is
                    // also caught and turns the whole group into failures.
                    results.AddRange(MapResponseResultsToOperationResults(
                    response.ResponseData!.Results, group, action,
                    errorCode, createResult, fr => fr.FontPath));
            }
            catch (Exception ex)
            {
                // Failure results carry the exception message and the operation's error code for
                // every request in the group.
                results.AddRange(group.Select(gp => createResult(gp, ex.Message, errorCode, FontActivationState.Deactivated, FontRegistrationScope.CurrentUser)));
            }
        }

        return results;
    }

    private async Task<List<TResult>> ProcessEnableDisableOperation<TRequest, TResult>(
        IEnumerable<TRequest> fontRequests,
        FontRegistrationAction action,
        Func<List<string>, string, EnableDisableRequestMessage> createMessage,
        string errorCode,
        Func<TRequest, string, string, FontActivationState, FontRegistrationScope, TResult> createResult)
        where TRequest : FontOperationRequest
    {
        var results = new List<TResult>();
        // There is no grouping here: one id and one message cover every request.
        var requestId = Guid.NewGuid().ToString();
        var fontPaths = fontRequests.Select(fr => fr.FontPath).ToList();

        EnableDisableResponseMessage? response = null;
        try
        {
            response = (EnableDisableResponseMessage)await actorDependencyResolver
                .GetRequiredActor(ActorRegistry.HelperService)
                .Ask(createMessage(fontPaths, requestId));

            if (!response.Success)
            {
                throw new InvalidOperationException(response.ErrorMessage);
            }

                    results.AddRange(MapResponseResultsToOperationResults(
                response.Data, fontRequests, action,
                errorCode, createResult, fr => fr.FontPath));
        }
        catch (Exception ex)
        {
            // Every request gets a failure result built from the same exception message.
            results.AddRange(fontRequests.Select(gp => createResult(gp, ex.Message, errorCode, FontActivationState.Deactivated, FontRegistrationScope.CurrentUser)));
        }

        return results;
    }

    /// <summary>
    /// Results follow request order, not reply order; requests with the same path share one reply
    /// item.
    /// </summary>
    private static List<TResult> MapResponseResultsToOperationResults<TRequest, TResult>(
        IEnumerable<FontItem>? responseResults,
        IEnumerable<TRequest> fontRequests,
        FontRegistrationAction action,
        string errorCode,
        Func<TRequest, string, string, FontActivationState, FontRegistrationScope, TResult> createResult,
        Func<TRequest, string> getFontPath)
    {
        // Items with empty paths are dropped, and a path repeated in the reply makes ToDictionary
        // throw, which callers catch.
        var fontResponsesLookup = (responseResults ?? [])
            .Where(x => !string.IsNullOrEmpty(x.Path))
            .ToDictionary(x => x.Path!, x => x);

        var results = new List<TResult>();
        // After a successful deactivation the scope is forced to CurrentUser, whatever the reply
        // reports.
        var isSetScope = action == FontRegistrationAction.Deactivate;
        foreach (var gp in fontRequests)
        {
            var fontResponse = fontResponsesLookup.GetValueOrDefault(getFontPath(gp));
            // A path missing from the reply is treated as Deactivated, which fails for Activate
            // but succeeds for Deactivate.
            var isCurrentSuccess = IsSuccess(action, fontResponse?.CurrentState ?? FontActivationState.Deactivated);
            // On failure the reply's message is used if the item exists; otherwise the text says
            // the path was not found.
            var requestError = isCurrentSuccess ? string.Empty : fontResponse?.Message ?? "Font path not found in response";
            var errorCodeMessage = isCurrentSuccess ? string.Empty : errorCode;
            var currentState = fontResponse?.CurrentState ?? FontActivationState.Deactivated;
            // For example, a successful Deactivate gives CurrentUser; a failed one, or any
            // Activate, takes the reply's scope, falling back to CurrentUser.
            var scope = isSetScope && isCurrentSuccess ? FontRegistrationScope.CurrentUser : fontResponse?.CurrentScope ?? FontRegistrationScope.CurrentUser;
            results.Add(createResult(gp, requestError, errorCodeMessage, currentState, scope));
        }
        return results;
    }

    /// <summary>
    /// Any action other than Activate or Deactivate always counts as a failure.
    /// </summary>
    private static bool IsSuccess(FontRegistrationAction action, FontActivationState currentState) => action switch
    {
        FontRegistrationAction.Activate => currentState == FontActivationState.Activated,
        FontRegistrationAction.Deactivate => currentState == FontActivationState.Deactivated,
        _ => false
    };
}
