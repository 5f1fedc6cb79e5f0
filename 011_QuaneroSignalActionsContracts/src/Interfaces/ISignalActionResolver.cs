/*
 * Turns an HTTP response, a string message or a GraphQL input into a read-only list of
 * SignalAction values, so one input can yield several actions.
 */
namespace Quanero.SignalActions.Contracts.Interfaces;

using System.Collections.Generic;
using System.Net.Http;
using Quanero.HttpClient.Contracts.DataModel;
using Quanero.SignalActions.Contracts.Enums;
using Quanero.SignalActions.Contracts.Models;

public interface ISignalActionResolver
{
    IReadOnlyList<SignalAction> ResolveFromHttp(HttpResponseWrapper<HttpContent> response);
    IReadOnlyList<SignalAction> ResolveFromPubnub(string message);
    IReadOnlyList<SignalAction> ResolveFromGraphQL(GraphQLActionInput input);
}
