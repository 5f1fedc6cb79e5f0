/*
 * Validates PubnubConfiguration through the options framework. It requires the subscribe key, UUID
 * and origin, and requires all three proxy fields only when proxy credentials are supplied.
 */
using Microsoft.Extensions.Options;
using Quanero.Pubnub.Contracts.Configuration;

namespace Quanero.Pubnub.Core;

public class PubnubConfigValidator : IValidateOptions<PubnubConfiguration>
{
    /// <summary>
    /// The options name is ignored. Checks run in order and return on the first failure, so only
    /// one message is reported: missing both SubscribeKey and Origin yields only the SubscribeKey
    /// error.
    /// </summary>
    public ValidateOptionsResult Validate(string name, PubnubConfiguration options)
    {
        if (string.IsNullOrEmpty(options.SubscribeKey))
        {
            return ValidateOptionsResult.Fail("SubscribeKey is required");
        }

        if (string.IsNullOrEmpty(options.PubnubUUID))
        {
            return ValidateOptionsResult.Fail("PubnubUUID is required");
        }

        if (string.IsNullOrEmpty(options.Origin))
        {
            return ValidateOptionsResult.Fail("Origin is required");
        }

        if (options.ProxyCredentials is not null)
        {
            if (string.IsNullOrEmpty(options.ProxyCredentials.Username))
            {
                return ValidateOptionsResult.Fail("Proxy Username is required");
            }

            if (string.IsNullOrEmpty(options.ProxyCredentials.Password))
            {
                return ValidateOptionsResult.Fail("Proxy Password is required");
            }

            if (string.IsNullOrEmpty(options.ProxyCredentials.Url))
            {
                return ValidateOptionsResult.Fail("Proxy Url is required");
            }
        }

        return ValidateOptionsResult.Success;
    }
}
