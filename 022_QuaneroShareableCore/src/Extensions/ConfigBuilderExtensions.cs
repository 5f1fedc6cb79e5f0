/*
 * Adds a JSON configuration source read from a resource embedded in an assembly, and returns the
 * same builder so calls chain.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Configuration;

namespace Quanero.Shareable.Core.Extensions;

public static class ConfigBuilderExtensions
{
    public static IConfigurationBuilder AddEmbeddedJsonResource(
        this IConfigurationBuilder builder,
        Assembly assembly,
        string resourceName,
        bool optional = false)
    {
        var stream = assembly.GetManifestResourceStream(resourceName);

        // A null stream means no manifest resource has that name; optional callers get the builder
        // back unchanged, others get an exception.
        if (stream is null)
        {
            if (!optional)
                throw new InvalidOperationException($"Embedded resource '{resourceName}' not found in assembly '{assembly.FullName}'.");

            return builder;
        }

        builder.AddJsonStream(stream);
        return builder;
    }
}
