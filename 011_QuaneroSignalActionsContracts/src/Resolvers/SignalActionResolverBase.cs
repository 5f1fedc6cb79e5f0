using System.Net;
using System.Text.Json;
using Quanero.HttpClient.Contracts.DataModel;
using Quanero.Pubnub.Contracts.Constants;
using Quanero.SignalActions.Contracts.Constants;
using Quanero.SignalActions.Contracts.Enums;
using Quanero.SignalActions.Contracts.Interfaces;
using Quanero.SignalActions.Contracts.Models;

namespace Quanero.SignalActions.Resolvers;

/// <summary>
/// Turns server signals into actions: HTTP 401 reasons and the profile-change header, PubNub
/// method messages ({"Method": ...}) and GraphQL error codes.
/// </summary>
public class SignalActionResolverBase : ISignalActionResolver
{
    public virtual IReadOnlyList<SignalAction> ResolveFromHttp(HttpResponseWrapper<HttpContent> response)
    {
        var actions = new List<SignalAction>();
        // A 401 for a deactivated user, an expired temporary user or an expired company logs the
        // user out. Any other reason, or no reason header, refreshes the token.
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            var reason = GetHeader(response, HttpUnauthorizedErrorReasons.HeaderName);
            actions.Add(reason is HttpUnauthorizedErrorReasons.UserDeactivated
                or HttpUnauthorizedErrorReasons.TempUserExpired
                or HttpUnauthorizedErrorReasons.CompanyExpired
                ? SignalAction.LogoutUser
                : SignalAction.RefreshToken);
        }

        // Only the header's presence counts. A 401 that carries it yields two actions.
        if (GetHeader(response, SignalActionConstants.ProfileChangeHeaderName) is not null)
        {
            actions.Add(SignalAction.RefreshUserInfo);
        }

        return actions;
    }

    public virtual IReadOnlyList<SignalAction> ResolveFromPubnub(string message)
    {
        string? method;
        try
        {
            // Invalid JSON throws JsonException and yields no actions.
            using var document = JsonDocument.Parse(message);
            // A non-object root, or a missing or non-string Method, yields no actions.
            method = document.RootElement.ValueKind == JsonValueKind.Object
                     && TryGetProperty(document.RootElement, "Method", out var value)
                     && value.ValueKind == JsonValueKind.String
                ? value.GetString()
                : null;
        }
        catch (JsonException)
        {
            return [];
        }

        if (string.IsNullOrEmpty(method))
        {
            return [];
        }

        // RevokeUser is not an enum name, so it is mapped before parsing.
        if (method == PubnubMessageConstants.RevokeUser)
        {
            return [SignalAction.LogoutUser];
        }

        // Names match case-insensitively, e.g. "refreshtoken" gives RefreshToken. Numeric text
        // such as "2" also parses, and the handler logs a value it has no case for.
        return Enum.TryParse<SignalAction>(method, ignoreCase: true, out var action) ? [action] : [];
    }

    public virtual IReadOnlyList<SignalAction> ResolveFromGraphQL(GraphQLActionInput input)
    {
        var actions = new List<SignalAction>();
        foreach (var error in input.Exception.Errors)
        {
            var action = error.Code switch
            {
                GraphQLErrorCodes.Unauthenticated => SignalAction.RefreshToken,
                GraphQLErrorCodes.Forbidden => SignalAction.RefreshUserInfo,
                _ => (SignalAction?)null
            };
            // Each action is kept once, in order of first appearance.
            if (action is { } found && !actions.Contains(found))
            {
                actions.Add(found);
            }
        }

        return actions;
    }

    private static string? GetHeader(HttpResponseWrapper<HttpContent> response, string name)
    {
        // Response headers are checked before content headers. Only the first value is used.
        if (response.ResponseHeaders is not null && response.ResponseHeaders.TryGetValues(name, out var values))
        {
            return values.FirstOrDefault();
        }

        return response.Headers is not null && response.Headers.TryGetValues(name, out var contentValues)
            ? contentValues.FirstOrDefault()
            : null;
    }

    private static bool TryGetProperty(JsonElement element, string name, out JsonElement value)
    {
        foreach (var property in element.EnumerateObject())
        {
            // The first property whose name matches in any case wins, e.g. "method" before a later
            // "Method".
            if (string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
            {
                value = property.Value;
                return true;
            }
        }

        value = default;
        return false;
    }
}
